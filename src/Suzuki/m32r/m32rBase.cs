using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using tormemex.com.Interfaces;

namespace tormemex.com.Suzuki.m32r
{
	/// <summary>
	/// Firmware handling for m32r images, with conversions between raw table values and editor
	/// units.
	/// </summary>
	public class m32rBase : BinFileBase, IBinFile
	{
        /// <summary>
        /// Loads a new bin file
        /// </summary>
        public virtual void LoadNew() { throw new System.NotImplementedException(); }

        /// <summary>
        /// Checks the ECUID
        /// </summary>
        public virtual bool CheckECUID(byte[] binFileData) { throw new System.NotImplementedException(); }

        /// <summary>
        /// Extracts the ECU Software ID.
        /// </summary>
        /// <returns>The ECUID, or an empty string if the file has an unexpected size</returns>
        public string GetECUID(byte[] binFileData)
        {
            StringBuilder sb = new StringBuilder();

            // Extract ECUID
            if (binFileData.Length == 1024 * 1024)
            {
                // The ID is the 8 bytes starting 16 bytes before the end (1048576 - 16 = 1048560),
                // each byte taken as one character.
                for (int i = 0; i < 8; i++)
                {
                    sb.Append((char)binFileData[1048560 + i]);
                }
            }

            return sb.ToString();
        }

        #region Value converters
        /// <summary>
        /// Converts the TPS value of the ECU to engine values used by the editor.
        /// </summary>
        public double ConvertTPSValue(int value)
        {
            // Raw 14080 maps to 0, and 14080 + 51455 maps to 125 before the clamp. The result is
            // capped at 100 but not floored, so raw values below 14080 give negative percentages.
            double result = ((value - 14080.0d) / 51455.0d) * 125.0d;
            if (result > 100)
            {
                result = 100;
            }

            return result;
        }

        /// <summary>
        /// Converts the IAP value of the ECU to engine values used by the editor.
        /// </summary>
        public double ConvertIAPValue(int value)
        {
            return value / 450.0d;
        }

        /// <summary>
        /// Converts the engine RPM value of the ECU to engine values used by the editor.
        /// </summary>
        public double ConvertRPMValue(int value)
        {
            return value / 2.56d;
        }

        /// <summary>
        /// Converts the ignition value of the ECU to engine values used by the editor.
        /// </summary>
        public double ConvertIgnitionValue(int value)
        {
            // Each step is 0.4 with an offset of -12.5. For example, raw 50 gives 7.5.
            return (value * 0.4) - 12.5;
        }

        /// <summary>
        /// Converts the ignition value of the engine value to ECU value.
        /// </summary>
        public int RevertIgnitionValue(double value)
        {
            // Rounds to the nearest step, so a converted value reverts to its own raw value: 7.5
            // gives 50. Only the lower bound is clamped.
            int result = (int)System.Math.Round((value + 12.5) / 0.4);
            if (result < 0)
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Converts the STP position value of the ECU to engine values used by the editor.
        /// </summary>
        public double ConvertSTPPositionValue(int value)
        {
            // The 0–255 byte range maps to 0–100. The revert rounds, so a converted value reverts
            // to its own raw value.
            return value * 100.0d / 255.0d;
        }

        /// <summary>
        /// Converts the STP position value of the engine value to ECU the value.
        /// </summary>
        public int RevertSTPPositionValue(double value)
        {
            return (int)System.Math.Round(value * 255.0d / 100.0d);
        }

        /// <summary>
        /// Converts the STP fuel value of the ECU to engine values used by the editor.
        /// </summary>
        public double ConvertSTPFuelValue(int value)
        {
            // Raw 128 means 100, so values above 128 give more than 100.
            return value * 100.0d / 128.0d;
        }

        /// <summary>
        /// Converts the STP fuel value of the engine value to ECU value.
        /// </summary>
        public int RevertSTPFuelValue(double value)
        {
            return (int)System.Math.Round(value * 128.0d / 100.0d);
        }

        /// <summary>
        /// Converts the injector balance value of the ECU to engine values used by the editor.
        /// </summary>
        public double ConvertInjectorBalanceValue(int value)
        {
            // Raw 32768 means 100. For example, 16384 gives 50.
            return value * 100.0d / 32768.0d;
        }

        /// <summary>
        /// Converts the injector balance value of the engine value to ECU value.
        /// </summary>
        public int RevertInjectorBalanceValue(double value)
        {
            return (int)(value * 32768.0d / 100.0d);
        }
        #endregion
	}
}

using System;
using tormemex.com.Interfaces;

namespace tormemex.com.Suzuki.SH705x
{
    /// <summary>
    /// Layout for the SH705X file base
    /// </summary>
    public class SH705xBase : BinFileBase, IBinFile
    {
        /// <summary>
        /// Load the defaults for a new SH705x file
        /// </summary>
        public SH705xBase() { }

        /// <summary>
        /// Loads a new bin file
        /// </summary>
        public virtual void LoadNew() { throw new NotImplementedException();}

        /// <summary>
        /// Checks the ECUID
        /// </summary>
        /// <param name="binFileData"></param>
        /// <returns></returns>
        public virtual bool CheckECUID(byte[] binFileData) { throw new NotImplementedException();}

        #region Map Conversions

        /// <summary>
        /// Converts the tps map (0-201)*(125 / 201) 
        /// Need to add 55 to the result to get TPS value. (Need to include negatives in case you open throttle when ig is on 
        /// but vehicle off and it sets a code before the engine starts and so on (maybe).
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double ConvertTPSValue(int value)
        {
            // value / 256 is integer division, so the low byte is dropped before the offset. For
            // example, 0x8000 gives 128, and (128-55)/201*125 ≈ 45.4. Only the top is capped; raw
            // values below 55*256 give negatives.
            double converted = ((value / 256 - 55) / 201.0) * 125;
            if (converted > 100) converted = 100;
            return converted;
        }

        /// <summary>
        /// IAP map to voltage
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double ConvertIAPValue(int value)
        {
            // 512 raw gives 2.0.
            return value / 256.0;
        }
        
        /// <summary>
        /// Converts the RPM map
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double ConvertRPMValue(int value)
        {
            // 256 raw gives 100.
            return value / 2.56;
        }

        /// <summary>
        /// Converts the ignition map value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double ConvertIgnitionValue(int value)
        {
            // 0 raw gives -12.5, 128 gives 32.5 and 256 gives 77.5.
            return ((value / 256.0) * 90) - 12.5;
        }

        public int RevertIgnitionValue(double value)
        {
            // Inverse of ConvertIgnitionValue, rounding to the nearest step: 32.5 gives 128.
            // Anything below -12.5 clamps to 0, and no upper bound is applied.
            int result = (int)Math.Round(((value + 12.5) / 90) * 256);
            if (result < 0) result = 0;
            return result;
        }

        /// <summary>
        /// Convert an stp position stat value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double ConvertSTPPositionValue(int value) { throw new NotImplementedException();}

        /// <summary>
        /// Revert the STP position
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public int RevertSTPPositionValue(double value) { throw new NotImplementedException();}

        /// <summary>
        /// Convert an stp fuel value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public double ConvertSTPFuelValue(int value){ throw new NotImplementedException();}

        /// <summary>
        /// Revert an stp fuel value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public int RevertSTPFuelValue(double value) { throw new NotImplementedException();}

        public double ConvertInjectorBalanceValue(int value) { throw new NotImplementedException(); }

        public int RevertInjectorBalanceValue(double value) { throw new NotImplementedException(); }

        #endregion
    }
}

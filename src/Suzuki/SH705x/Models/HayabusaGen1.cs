/*
 * Describes one bin file model. It recognises matching images, loads them through the shared
 * SH705x base, and then registers fuel and ignition maps at fixed locations. Both Load overloads
 * call Initialize after base.Load, and LoadNew goes through the path overload, so maps are
 * registered once the bytes are in place. CheckECUID decides from the file size and an
 * eight-character ID whether an image belongs to this model.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;

using tormemex.com.Interfaces;
using System.Reflection;
using System.IO;

namespace tormemex.com.Suzuki.SH705x.Models
{
    /// <summary>
    /// The MEF Export attribute publishes this class under the IBinFile contract, so a composition
    /// container can create it through that interface.
    /// </summary>
    [Export(typeof(IBinFile))]
    public class HayabusaGen1 : SH705xBase
    {
        public HayabusaGen1()
        {
            base.Manufacturer = "Suzuki";
            base.Model = "Hayabusa";
            base.Year = "2002-2007";
        }

        /// <summary>
        /// Initialize runs after base.Load, so the maps it registers are attached to an image that
        /// has already been read.
        /// </summary>
        public override void Load(string filePath)
        {
            base.Load(filePath);
            Initialize();
        }

        public override void Load(byte[] binFileData)
        {
            base.Load(binFileData);

            Initialize();
        }

        public override void LoadNew()
        {
            // The default image is looked up in a BinFiles folder beside the executing assembly.
            // The call goes through the Load override above, so the default file's maps are
            // registered too.
            Load(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\BinFiles\\G1BusaEUdefault.bin");
            FilePath = ""; // Note: We blank it since we just loaded a default file.
        }

        /// <summary>
        /// Registers 32 fuel maps and 32 ignition maps, each built on this file and one fixed
        /// pointer location.
        /// </summary>
        public void Initialize()
        {
            // Fuel map arguments are, in order: pointer location, map type, map select (0 or 1),
            // mode ("High" or "Low"), cylinder 1 to 4, and an empty gear group. Within each run of
            // four cylinders the locations step by 0x14.
            AddFuelMap(new IAPFuelMap(this, 0x28304, "IAP", 0, "High", 1, "")); // 164612
            AddFuelMap(new IAPFuelMap(this, 0x28318, "IAP", 0, "High", 2, "")); // 164632
            AddFuelMap(new IAPFuelMap(this, 0x2832C, "IAP", 0, "High", 3, "")); // 164652
            AddFuelMap(new IAPFuelMap(this, 0x28340, "IAP", 0, "High", 4, "")); // 164672
            AddFuelMap(new IAPFuelMap(this, 0x283A4, "IAP", 0, "Low", 1, "")); // 164772
            AddFuelMap(new IAPFuelMap(this, 0x283B8, "IAP", 0, "Low", 2, "")); // 164792
            AddFuelMap(new IAPFuelMap(this, 0x283CC, "IAP", 0, "Low", 3, "")); // 164812
            AddFuelMap(new IAPFuelMap(this, 0x283E0, "IAP", 0, "Low", 4, "")); // 164832

            AddFuelMap(new IAPFuelMap(this, 0x28444, "IAP", 1, "High", 1, "")); // 164932
            AddFuelMap(new IAPFuelMap(this, 0x28458, "IAP", 1, "High", 2, "")); // 164952
            AddFuelMap(new IAPFuelMap(this, 0x2846C, "IAP", 1, "High", 3, "")); // 164972
            AddFuelMap(new IAPFuelMap(this, 0x28480, "IAP", 1, "High", 4, "")); // 164992
            AddFuelMap(new IAPFuelMap(this, 0x284E4, "IAP", 1, "Low", 1, "")); // 165092
            AddFuelMap(new IAPFuelMap(this, 0x284F8, "IAP", 1, "Low", 2, "")); // 165112
            AddFuelMap(new IAPFuelMap(this, 0x2850C, "IAP", 1, "Low", 3, "")); // 165132
            AddFuelMap(new IAPFuelMap(this, 0x28520, "IAP", 1, "Low", 4, "")); // 165152

            // TPS fuel maps follow the same pattern as the IAP ones. Their blocks of four sit
            // between the IAP blocks.
            AddFuelMap(new TPSFuelMap(this, 0x28354, "TPS", 0, "High", 1, "")); // 164692
            AddFuelMap(new TPSFuelMap(this, 0x28368, "TPS", 0, "High", 2, "")); // 164712
            AddFuelMap(new TPSFuelMap(this, 0x2837C, "TPS", 0, "High", 3, "")); // 164732
            AddFuelMap(new TPSFuelMap(this, 0x28390, "TPS", 0, "High", 4, "")); // 164752
            AddFuelMap(new TPSFuelMap(this, 0x283F4, "TPS", 0, "Low", 1, "")); // 164852
            AddFuelMap(new TPSFuelMap(this, 0x28408, "TPS", 0, "Low", 2, "")); // 164872
            AddFuelMap(new TPSFuelMap(this, 0x2841C, "TPS", 0, "Low", 3, "")); // 164892
            AddFuelMap(new TPSFuelMap(this, 0x28430, "TPS", 0, "Low", 4, "")); // 164912

            AddFuelMap(new TPSFuelMap(this, 0x28494, "TPS", 1, "High", 1, "")); // 165012
            AddFuelMap(new TPSFuelMap(this, 0x284A8, "TPS", 1, "High", 2, "")); // 165032
            AddFuelMap(new TPSFuelMap(this, 0x284BC, "TPS", 1, "High", 3, "")); // 165052
            AddFuelMap(new TPSFuelMap(this, 0x284D0, "TPS", 1, "High", 4, "")); // 165072
            AddFuelMap(new TPSFuelMap(this, 0x28534, "TPS", 1, "Low", 1, "")); // 165172
            AddFuelMap(new TPSFuelMap(this, 0x28548, "TPS", 1, "Low", 2, "")); // 165192
            AddFuelMap(new TPSFuelMap(this, 0x2855C, "TPS", 1, "Low", 3, "")); // 165212
            AddFuelMap(new TPSFuelMap(this, 0x28570, "TPS", 1, "Low", 4, "")); // 165232

            // Ignition maps take no mode, only map select, cylinder and gear group. Cylinders 1
            // and 4 are given the same location, as are cylinders 2 and 3, so each pair is built
            // on one table.
            AddIgnitionMap(new IgnitionMap(this, 0x28818, 0, "", 1, "Gear 1")); // 165912
            AddIgnitionMap(new IgnitionMap(this, 0x2882C, 0, "", 2, "Gear 1")); // 165932
            AddIgnitionMap(new IgnitionMap(this, 0x2882C, 0, "", 3, "Gear 1")); // 165932
            AddIgnitionMap(new IgnitionMap(this, 0x28818, 0, "", 4, "Gear 1")); // 165912
            AddIgnitionMap(new IgnitionMap(this, 0x28840, 0, "", 1, "Gear 2")); // 165952
            AddIgnitionMap(new IgnitionMap(this, 0x28854, 0, "", 2, "Gear 2")); // 165972
            AddIgnitionMap(new IgnitionMap(this, 0x28854, 0, "", 3, "Gear 2")); // 165972
            AddIgnitionMap(new IgnitionMap(this, 0x28840, 0, "", 4, "Gear 2")); // 165952

            AddIgnitionMap(new IgnitionMap(this, 0x28868, 0, "", 1, "Gear 3 & 4")); // 165992
            AddIgnitionMap(new IgnitionMap(this, 0x2887C, 0, "", 2, "Gear 3 & 4")); // 166012
            AddIgnitionMap(new IgnitionMap(this, 0x2887C, 0, "", 3, "Gear 3 & 4")); // 166012
            AddIgnitionMap(new IgnitionMap(this, 0x28868, 0, "", 4, "Gear 3 & 4")); // 165992
            AddIgnitionMap(new IgnitionMap(this, 0x28890, 0, "", 1, "Gear 5 & 6")); // 166032
            AddIgnitionMap(new IgnitionMap(this, 0x288A4, 0, "", 2, "Gear 5 & 6")); // 166052
            AddIgnitionMap(new IgnitionMap(this, 0x288A4, 0, "", 3, "Gear 5 & 6")); // 166052
            AddIgnitionMap(new IgnitionMap(this, 0x28890, 0, "", 4, "Gear 5 & 6")); // 166032

            // The second map select repeats the four gear groups and the same cylinder pairing at
            // a separate block of locations.
            AddIgnitionMap(new IgnitionMap(this, 0x288B8, 1, "", 1, "Gear 1")); // 166072
            AddIgnitionMap(new IgnitionMap(this, 0x288CC, 1, "", 2, "Gear 1")); // 166092
            AddIgnitionMap(new IgnitionMap(this, 0x288CC, 1, "", 3, "Gear 1")); // 166092
            AddIgnitionMap(new IgnitionMap(this, 0x288B8, 1, "", 4, "Gear 1")); // 166072
            AddIgnitionMap(new IgnitionMap(this, 0x288E0, 1, "", 1, "Gear 2")); // 166112
            AddIgnitionMap(new IgnitionMap(this, 0x288F4, 1, "", 2, "Gear 2")); // 166132
            AddIgnitionMap(new IgnitionMap(this, 0x288F4, 1, "", 3, "Gear 2")); // 166132
            AddIgnitionMap(new IgnitionMap(this, 0x288E0, 1, "", 4, "Gear 2")); // 166112

            AddIgnitionMap(new IgnitionMap(this, 0x28908, 1, "", 1, "Gear 3 & 4")); // 166152
            AddIgnitionMap(new IgnitionMap(this, 0x2891C, 1, "", 2, "Gear 3 & 4")); // 166172
            AddIgnitionMap(new IgnitionMap(this, 0x2891C, 1, "", 3, "Gear 3 & 4")); // 166172
            AddIgnitionMap(new IgnitionMap(this, 0x28908, 1, "", 4, "Gear 3 & 4")); // 166152
            AddIgnitionMap(new IgnitionMap(this, 0x28930, 1, "", 1, "Gear 5 & 6")); // 166192
            AddIgnitionMap(new IgnitionMap(this, 0x28944, 1, "", 2, "Gear 5 & 6")); // 166212
            AddIgnitionMap(new IgnitionMap(this, 0x28944, 1, "", 3, "Gear 5 & 6")); // 166212
            AddIgnitionMap(new IgnitionMap(this, 0x28930, 1, "", 4, "Gear 5 & 6")); // 166192
        }

        public override bool CheckECUID(byte[] binFileData)
        {
            // Only images of exactly 0x40000 bytes are examined. Any other size is rejected
            // without reading the ID.
            if (binFileData.Length == 0x40000) // file size OK
            {
                StringBuilder ecuIdString = new StringBuilder();
                // The eight bytes at 0x3FFF0 become one character each, so the check is an exact,
                // case-sensitive match against the two accepted strings.
                for (int i = 0; i < 8; i++)
                { ecuIdString.Append((char)binFileData[0x3FFF0 + i]); }
                string ecuId = ecuIdString.ToString();
                if (ecuId == "BB34BB51" || ecuId == "BB34BB35")
                { return true; }
            }
            return false;
        }
    }
}

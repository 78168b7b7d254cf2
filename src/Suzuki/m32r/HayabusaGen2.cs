/*
 * Holds the layout of one engine-control image format. The class is exported through MEF as an
 * IBinFile, checks an image's ECU ID against a fixed list, and registers the tunable maps and
 * settings found at fixed byte offsets in that image. Each Load overload runs the base loader
 * first and then calls Initialize. Initialize builds 282 map objects over runs of 4-byte-spaced
 * offsets and passes them to AddFuelMap, AddIgnitionMap and AddOtherMap. It also adds four
 * BinFileSetting entries whose delegates point at the private Set/Get pairs below. Those pairs
 * edit the loaded image byte by byte through SetByte and GetByte, and each getter reads back one
 * byte that its setter writes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Reflection;
using tormemex.com.Interfaces;
using System.Windows.Forms;

namespace tormemex.com.Suzuki.m32r
{
    /// <summary>
    /// MEF's Export attribute lets a composition container find this class as an IBinFile. The
    /// container builds it through the public parameterless constructor below.
    /// </summary>
    [Export(typeof(IBinFile))]
    public class HayabusaGen2 : m32rBase
    {
        #region Constructors

        /// <summary>
        /// Sets only descriptive text. No maps or settings from this class exist until a Load
        /// overload runs Initialize.
        /// </summary>
        public HayabusaGen2()
            : base()
        {
            this.Manufacturer = "Suzuki";
            this.Model = "Hayabusa";
            this.Year = "2008-2012";
        }

        #endregion

        #region Abstract Method Implementations

        /// <summary>
        /// Loads from a path. The base call must come first because Initialize registers maps
        /// against the image the base has just loaded.
        /// </summary>
        public override void Load(string filePath)
        {
            base.Load(filePath);

            // The base load empties the lists, so Initialize registers one set for this image.
            this.Initialize();
        }

        /// <summary>
        /// Follows the same order as the path overload, but for an in-memory image. Base load
        /// before Initialize matters here for the same reason.
        /// </summary>
        public override void Load(byte[] binFileData)
        {
            base.Load(binFileData);

            // Without this call the image would load but expose none of this model's maps or
            // settings.
            this.Initialize();
        }

        /// <summary>
        /// Starts a new project from a bundled template image instead of a user file.
        /// </summary>
        public override void LoadNew()
        {
            // The path is the executing assembly's folder joined by a backslash to a relative
            // path, so the BinFiles folder must sit beside the assembly. Going through
            // Load(string) means Initialize also runs for the template.
            Load(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\BinFiles\K8.bin");
            // Clears the path the template was read from, so the template's own location is not
            // kept as this image's file path.
            this.FilePath = "";
        }

        #endregion

        #region Base Methods

        /// <summary>
        /// Every address here is written out per line, not computed, so reordering lines changes
        /// only the order of registration and never which offset a map reads. Each family steps
        /// through consecutive 4-byte slots in a fixed argument order. To add a map, a maintainer
        /// must pick its offset by that pattern.
        /// </summary>
        public void Initialize()
        {
            // Fuel Maps
            AddFuelMap(new TPSFuelMap(this, 0x52304, "TPS", 0, "A", 1, "Gears 1-6"));
            // The TPS family has 48 slots, from 0x52304 to 0x523c0, in groups of six. Within a
            // group the second argument goes 0,0,0,1,1,1 against letters A,B,C. The number after
            // the letter then steps from 1 to 4, and after that the label switches. Example:
            // "Gears 1-6", 0, "A", 2 is six slots in, so 0x52304 + 6×4 = 0x5231c.
            AddFuelMap(new TPSFuelMap(this, 0x52308, "TPS", 0, "B", 1, "Gears 1-6"));
            AddFuelMap(new TPSFuelMap(this, 0x5230c, "TPS", 0, "C", 1, "Gears 1-6"));

            AddFuelMap(new TPSFuelMap(this, 0x52310, "TPS", 1, "A", 1, "Gears 1-6"));
            AddFuelMap(new TPSFuelMap(this, 0x52314, "TPS", 1, "B", 1, "Gears 1-6"));
            AddFuelMap(new TPSFuelMap(this, 0x52318, "TPS", 1, "C", 1, "Gears 1-6"));

            AddFuelMap(new TPSFuelMap(this, 0x5231c, "TPS", 0, "A", 2, "Gears 1-6"));
            AddFuelMap(new TPSFuelMap(this, 0x52320, "TPS", 0, "B", 2, "Gears 1-6"));
            AddFuelMap(new TPSFuelMap(this, 0x52324, "TPS", 0, "C", 2, "Gears 1-6"));

            AddFuelMap(new TPSFuelMap(this, 0x52328, "TPS", 1, "A", 2, "Gears 1-6"));
            AddFuelMap(new TPSFuelMap(this, 0x5232c, "TPS", 1, "B", 2, "Gears 1-6"));
            AddFuelMap(new TPSFuelMap(this, 0x52330, "TPS", 1, "C", 2, "Gears 1-6"));

            AddFuelMap(new TPSFuelMap(this, 0x52334, "TPS", 0, "A", 3, "Gears 1-6"));
            AddFuelMap(new TPSFuelMap(this, 0x52338, "TPS", 0, "B", 3, "Gears 1-6"));
            AddFuelMap(new TPSFuelMap(this, 0x5233c, "TPS", 0, "C", 3, "Gears 1-6"));

            AddFuelMap(new TPSFuelMap(this, 0x52340, "TPS", 1, "A", 3, "Gears 1-6"));
            AddFuelMap(new TPSFuelMap(this, 0x52344, "TPS", 1, "B", 3, "Gears 1-6"));
            AddFuelMap(new TPSFuelMap(this, 0x52348, "TPS", 1, "C", 3, "Gears 1-6"));

            AddFuelMap(new TPSFuelMap(this, 0x5234c, "TPS", 0, "A", 4, "Gears 1-6"));
            AddFuelMap(new TPSFuelMap(this, 0x52350, "TPS", 0, "B", 4, "Gears 1-6"));
            AddFuelMap(new TPSFuelMap(this, 0x52354, "TPS", 0, "C", 4, "Gears 1-6"));

            AddFuelMap(new TPSFuelMap(this, 0x52358, "TPS", 1, "A", 4, "Gears 1-6"));
            AddFuelMap(new TPSFuelMap(this, 0x5235c, "TPS", 1, "B", 4, "Gears 1-6"));
            AddFuelMap(new TPSFuelMap(this, 0x52360, "TPS", 1, "C", 4, "Gears 1-6"));

            // The "Neutral/Clutch In" half starts 24 slots after the first TPS entry: 0x52304 +
            // 24×4 = 0x52364. The inner ordering is the same as the "Gears 1-6" half.
            AddFuelMap(new TPSFuelMap(this, 0x52364, "TPS", 0, "A", 1, "Neutral/Clutch In"));
            AddFuelMap(new TPSFuelMap(this, 0x52368, "TPS", 0, "B", 1, "Neutral/Clutch In"));
            AddFuelMap(new TPSFuelMap(this, 0x5236c, "TPS", 0, "C", 1, "Neutral/Clutch In"));

            AddFuelMap(new TPSFuelMap(this, 0x52370, "TPS", 1, "A", 1, "Neutral/Clutch In"));
            AddFuelMap(new TPSFuelMap(this, 0x52374, "TPS", 1, "B", 1, "Neutral/Clutch In"));
            AddFuelMap(new TPSFuelMap(this, 0x52378, "TPS", 1, "C", 1, "Neutral/Clutch In"));

            AddFuelMap(new TPSFuelMap(this, 0x5237c, "TPS", 0, "A", 2, "Neutral/Clutch In"));
            AddFuelMap(new TPSFuelMap(this, 0x52380, "TPS", 0, "B", 2, "Neutral/Clutch In"));
            AddFuelMap(new TPSFuelMap(this, 0x52384, "TPS", 0, "C", 2, "Neutral/Clutch In"));

            AddFuelMap(new TPSFuelMap(this, 0x52388, "TPS", 1, "A", 2, "Neutral/Clutch In"));
            AddFuelMap(new TPSFuelMap(this, 0x5238c, "TPS", 1, "B", 2, "Neutral/Clutch In"));
            AddFuelMap(new TPSFuelMap(this, 0x52390, "TPS", 1, "C", 2, "Neutral/Clutch In"));

            AddFuelMap(new TPSFuelMap(this, 0x52394, "TPS", 0, "A", 3, "Neutral/Clutch In"));
            AddFuelMap(new TPSFuelMap(this, 0x52398, "TPS", 0, "B", 3, "Neutral/Clutch In"));
            AddFuelMap(new TPSFuelMap(this, 0x5239c, "TPS", 0, "C", 3, "Neutral/Clutch In"));

            AddFuelMap(new TPSFuelMap(this, 0x523a0, "TPS", 1, "A", 3, "Neutral/Clutch In"));
            AddFuelMap(new TPSFuelMap(this, 0x523a4, "TPS", 1, "B", 3, "Neutral/Clutch In"));
            AddFuelMap(new TPSFuelMap(this, 0x523a8, "TPS", 1, "C", 3, "Neutral/Clutch In"));

            AddFuelMap(new TPSFuelMap(this, 0x523ac, "TPS", 0, "A", 4, "Neutral/Clutch In"));
            AddFuelMap(new TPSFuelMap(this, 0x523b0, "TPS", 0, "B", 4, "Neutral/Clutch In"));
            AddFuelMap(new TPSFuelMap(this, 0x523b4, "TPS", 0, "C", 4, "Neutral/Clutch In"));

            AddFuelMap(new TPSFuelMap(this, 0x523b8, "TPS", 1, "A", 4, "Neutral/Clutch In"));
            AddFuelMap(new TPSFuelMap(this, 0x523bc, "TPS", 1, "B", 4, "Neutral/Clutch In"));
            AddFuelMap(new TPSFuelMap(this, 0x523c0, "TPS", 1, "C", 4, "Neutral/Clutch In"));

            // IAP Fuel Maps
            AddFuelMap(new IAPFuelMap(this, 0x52244, "IAP", 0, "A", 1, "Gears 1-6"));
            // The IAP family uses the same 48-slot pattern, from 0x52244 to 0x52300. The next
            // slot, 0x52304, is the first TPS entry, so the IAP and TPS tables sit back to back.
            AddFuelMap(new IAPFuelMap(this, 0x52248, "IAP", 0, "B", 1, "Gears 1-6"));
            AddFuelMap(new IAPFuelMap(this, 0x5224c, "IAP", 0, "C", 1, "Gears 1-6"));

            AddFuelMap(new IAPFuelMap(this, 0x52250, "IAP", 1, "A", 1, "Gears 1-6"));
            AddFuelMap(new IAPFuelMap(this, 0x52254, "IAP", 1, "B", 1, "Gears 1-6"));
            AddFuelMap(new IAPFuelMap(this, 0x52258, "IAP", 1, "C", 1, "Gears 1-6"));

            AddFuelMap(new IAPFuelMap(this, 0x5225c, "IAP", 0, "A", 2, "Gears 1-6"));
            AddFuelMap(new IAPFuelMap(this, 0x52260, "IAP", 0, "B", 2, "Gears 1-6"));
            AddFuelMap(new IAPFuelMap(this, 0x52264, "IAP", 0, "C", 2, "Gears 1-6"));

            AddFuelMap(new IAPFuelMap(this, 0x52268, "IAP", 1, "A", 2, "Gears 1-6"));
            AddFuelMap(new IAPFuelMap(this, 0x5226c, "IAP", 1, "B", 2, "Gears 1-6"));
            AddFuelMap(new IAPFuelMap(this, 0x52270, "IAP", 1, "C", 2, "Gears 1-6"));

            AddFuelMap(new IAPFuelMap(this, 0x52274, "IAP", 0, "A", 3, "Gears 1-6"));
            AddFuelMap(new IAPFuelMap(this, 0x52278, "IAP", 0, "B", 3, "Gears 1-6"));
            AddFuelMap(new IAPFuelMap(this, 0x5227c, "IAP", 0, "C", 3, "Gears 1-6"));

            AddFuelMap(new IAPFuelMap(this, 0x52280, "IAP", 1, "A", 3, "Gears 1-6"));
            AddFuelMap(new IAPFuelMap(this, 0x52284, "IAP", 1, "B", 3, "Gears 1-6"));
            AddFuelMap(new IAPFuelMap(this, 0x52288, "IAP", 1, "C", 3, "Gears 1-6"));

            AddFuelMap(new IAPFuelMap(this, 0x5228c, "IAP", 0, "A", 4, "Gears 1-6"));
            AddFuelMap(new IAPFuelMap(this, 0x52290, "IAP", 0, "B", 4, "Gears 1-6"));
            AddFuelMap(new IAPFuelMap(this, 0x52294, "IAP", 0, "C", 4, "Gears 1-6"));

            AddFuelMap(new IAPFuelMap(this, 0x52298, "IAP", 1, "A", 4, "Gears 1-6"));
            AddFuelMap(new IAPFuelMap(this, 0x5229c, "IAP", 1, "B", 4, "Gears 1-6"));
            AddFuelMap(new IAPFuelMap(this, 0x522a0, "IAP", 1, "C", 4, "Gears 1-6"));

            // The "Neutral/Clutch In" half of IAP begins 24 slots in: 0x52244 + 0x60 = 0x522a4.
            AddFuelMap(new IAPFuelMap(this, 0x522a4, "IAP", 0, "A", 1, "Neutral/Clutch In"));
            AddFuelMap(new IAPFuelMap(this, 0x522a8, "IAP", 0, "B", 1, "Neutral/Clutch In"));
            AddFuelMap(new IAPFuelMap(this, 0x522ac, "IAP", 0, "C", 1, "Neutral/Clutch In"));

            AddFuelMap(new IAPFuelMap(this, 0x522b0, "IAP", 1, "A", 1, "Neutral/Clutch In"));
            AddFuelMap(new IAPFuelMap(this, 0x522b4, "IAP", 1, "B", 1, "Neutral/Clutch In"));
            AddFuelMap(new IAPFuelMap(this, 0x522b8, "IAP", 1, "C", 1, "Neutral/Clutch In"));

            AddFuelMap(new IAPFuelMap(this, 0x522bc, "IAP", 0, "A", 2, "Neutral/Clutch In"));
            AddFuelMap(new IAPFuelMap(this, 0x522c0, "IAP", 0, "B", 2, "Neutral/Clutch In"));
            AddFuelMap(new IAPFuelMap(this, 0x522c4, "IAP", 0, "C", 2, "Neutral/Clutch In"));

            AddFuelMap(new IAPFuelMap(this, 0x522c8, "IAP", 1, "A", 2, "Neutral/Clutch In"));
            AddFuelMap(new IAPFuelMap(this, 0x522cc, "IAP", 1, "B", 2, "Neutral/Clutch In"));
            AddFuelMap(new IAPFuelMap(this, 0x522d0, "IAP", 1, "C", 2, "Neutral/Clutch In"));

            AddFuelMap(new IAPFuelMap(this, 0x522d4, "IAP", 0, "A", 3, "Neutral/Clutch In"));
            AddFuelMap(new IAPFuelMap(this, 0x522d8, "IAP", 0, "B", 3, "Neutral/Clutch In"));
            AddFuelMap(new IAPFuelMap(this, 0x522dc, "IAP", 0, "C", 3, "Neutral/Clutch In"));

            AddFuelMap(new IAPFuelMap(this, 0x522e0, "IAP", 1, "A", 3, "Neutral/Clutch In"));
            AddFuelMap(new IAPFuelMap(this, 0x522e4, "IAP", 1, "B", 3, "Neutral/Clutch In"));
            AddFuelMap(new IAPFuelMap(this, 0x522e8, "IAP", 1, "C", 3, "Neutral/Clutch In"));

            AddFuelMap(new IAPFuelMap(this, 0x522ec, "IAP", 0, "A", 4, "Neutral/Clutch In"));
            AddFuelMap(new IAPFuelMap(this, 0x522f0, "IAP", 0, "B", 4, "Neutral/Clutch In"));
            AddFuelMap(new IAPFuelMap(this, 0x522f4, "IAP", 0, "C", 4, "Neutral/Clutch In"));

            AddFuelMap(new IAPFuelMap(this, 0x522f8, "IAP", 1, "A", 4, "Neutral/Clutch In"));
            AddFuelMap(new IAPFuelMap(this, 0x522fc, "IAP", 1, "B", 4, "Neutral/Clutch In"));
            AddFuelMap(new IAPFuelMap(this, 0x52300, "IAP", 1, "C", 4, "Neutral/Clutch In"));
            // Ignition Maps
            AddIgnitionMap(new IgnitionMap(this, 0x51d94, 0, "A", 1, "Neutral/Clutch In"));
            // Ignition maps take no name string. They fill 96 slots, from 0x51d94 to 0x51f10, in
            // four labelled blocks of 24. Unlike the fuel maps, the "Neutral/Clutch In" block
            // comes first here, followed by Gear Group 1, 2 and 3.
            AddIgnitionMap(new IgnitionMap(this, 0x51d98, 0, "B", 1, "Neutral/Clutch In"));
            AddIgnitionMap(new IgnitionMap(this, 0x51d9c, 0, "C", 1, "Neutral/Clutch In"));

            AddIgnitionMap(new IgnitionMap(this, 0x51da0, 1, "A", 1, "Neutral/Clutch In"));
            AddIgnitionMap(new IgnitionMap(this, 0x51da4, 1, "B", 1, "Neutral/Clutch In"));
            AddIgnitionMap(new IgnitionMap(this, 0x51da8, 1, "C", 1, "Neutral/Clutch In"));

            AddIgnitionMap(new IgnitionMap(this, 0x51dac, 0, "A", 2, "Neutral/Clutch In"));
            AddIgnitionMap(new IgnitionMap(this, 0x51db0, 0, "B", 2, "Neutral/Clutch In"));
            AddIgnitionMap(new IgnitionMap(this, 0x51db4, 0, "C", 2, "Neutral/Clutch In"));

            AddIgnitionMap(new IgnitionMap(this, 0x51db8, 1, "A", 2, "Neutral/Clutch In"));
            AddIgnitionMap(new IgnitionMap(this, 0x51dbc, 1, "B", 2, "Neutral/Clutch In"));
            AddIgnitionMap(new IgnitionMap(this, 0x51dc0, 1, "C", 2, "Neutral/Clutch In"));

            AddIgnitionMap(new IgnitionMap(this, 0x51dc4, 0, "A", 3, "Neutral/Clutch In"));
            AddIgnitionMap(new IgnitionMap(this, 0x51dc8, 0, "B", 3, "Neutral/Clutch In"));
            AddIgnitionMap(new IgnitionMap(this, 0x51dcc, 0, "C", 3, "Neutral/Clutch In"));

            AddIgnitionMap(new IgnitionMap(this, 0x51dd0, 1, "A", 3, "Neutral/Clutch In"));
            AddIgnitionMap(new IgnitionMap(this, 0x51dd4, 1, "B", 3, "Neutral/Clutch In"));
            AddIgnitionMap(new IgnitionMap(this, 0x51dd8, 1, "C", 3, "Neutral/Clutch In"));

            AddIgnitionMap(new IgnitionMap(this, 0x51ddc, 0, "A", 4, "Neutral/Clutch In"));
            AddIgnitionMap(new IgnitionMap(this, 0x51de0, 0, "B", 4, "Neutral/Clutch In"));
            AddIgnitionMap(new IgnitionMap(this, 0x51de4, 0, "C", 4, "Neutral/Clutch In"));

            AddIgnitionMap(new IgnitionMap(this, 0x51de8, 1, "A", 4, "Neutral/Clutch In"));
            AddIgnitionMap(new IgnitionMap(this, 0x51dec, 1, "B", 4, "Neutral/Clutch In"));
            AddIgnitionMap(new IgnitionMap(this, 0x51df0, 1, "C", 4, "Neutral/Clutch In"));

            // Gear Group 1 starts 24 slots in: 0x51d94 + 24×4 = 0x51df4. The inner order (0/1 by
            // A/B/C, then 1 to 4) matches the fuel families.
            AddIgnitionMap(new IgnitionMap(this, 0x51df4, 0, "A", 1, "Gear Group 1"));
            AddIgnitionMap(new IgnitionMap(this, 0x51df8, 0, "B", 1, "Gear Group 1"));
            AddIgnitionMap(new IgnitionMap(this, 0x51dfc, 0, "C", 1, "Gear Group 1"));

            AddIgnitionMap(new IgnitionMap(this, 0x51e00, 1, "A", 1, "Gear Group 1"));
            AddIgnitionMap(new IgnitionMap(this, 0x51e04, 1, "B", 1, "Gear Group 1"));
            AddIgnitionMap(new IgnitionMap(this, 0x51e08, 1, "C", 1, "Gear Group 1"));

            AddIgnitionMap(new IgnitionMap(this, 0x51e0c, 0, "A", 2, "Gear Group 1"));
            AddIgnitionMap(new IgnitionMap(this, 0x51e10, 0, "B", 2, "Gear Group 1"));
            AddIgnitionMap(new IgnitionMap(this, 0x51e14, 0, "C", 2, "Gear Group 1"));

            AddIgnitionMap(new IgnitionMap(this, 0x51e18, 1, "A", 2, "Gear Group 1"));
            AddIgnitionMap(new IgnitionMap(this, 0x51e1c, 1, "B", 2, "Gear Group 1"));
            AddIgnitionMap(new IgnitionMap(this, 0x51e20, 1, "C", 2, "Gear Group 1"));

            AddIgnitionMap(new IgnitionMap(this, 0x51e24, 0, "A", 3, "Gear Group 1"));
            AddIgnitionMap(new IgnitionMap(this, 0x51e28, 0, "B", 3, "Gear Group 1"));
            AddIgnitionMap(new IgnitionMap(this, 0x51e2c, 0, "C", 3, "Gear Group 1"));

            AddIgnitionMap(new IgnitionMap(this, 0x51e30, 1, "A", 3, "Gear Group 1"));
            AddIgnitionMap(new IgnitionMap(this, 0x51e34, 1, "B", 3, "Gear Group 1"));
            AddIgnitionMap(new IgnitionMap(this, 0x51e38, 1, "C", 3, "Gear Group 1"));

            AddIgnitionMap(new IgnitionMap(this, 0x51e3c, 0, "A", 4, "Gear Group 1"));
            AddIgnitionMap(new IgnitionMap(this, 0x51e40, 0, "B", 4, "Gear Group 1"));
            AddIgnitionMap(new IgnitionMap(this, 0x51e44, 0, "C", 4, "Gear Group 1"));

            AddIgnitionMap(new IgnitionMap(this, 0x51e48, 1, "A", 4, "Gear Group 1"));
            AddIgnitionMap(new IgnitionMap(this, 0x51e4c, 1, "B", 4, "Gear Group 1"));
            AddIgnitionMap(new IgnitionMap(this, 0x51e50, 1, "C", 4, "Gear Group 1"));

            // Gear Group 2 starts 48 slots in: 0x51d94 + 0xc0 = 0x51e54.
            AddIgnitionMap(new IgnitionMap(this, 0x51e54, 0, "A", 1, "Gear Group 2"));
            AddIgnitionMap(new IgnitionMap(this, 0x51e58, 0, "B", 1, "Gear Group 2"));
            AddIgnitionMap(new IgnitionMap(this, 0x51e5c, 0, "C", 1, "Gear Group 2"));

            AddIgnitionMap(new IgnitionMap(this, 0x51e60, 1, "A", 1, "Gear Group 2"));
            AddIgnitionMap(new IgnitionMap(this, 0x51e64, 1, "B", 1, "Gear Group 2"));
            AddIgnitionMap(new IgnitionMap(this, 0x51e68, 1, "C", 1, "Gear Group 2"));

            AddIgnitionMap(new IgnitionMap(this, 0x51e6c, 0, "A", 2, "Gear Group 2"));
            AddIgnitionMap(new IgnitionMap(this, 0x51e70, 0, "B", 2, "Gear Group 2"));
            AddIgnitionMap(new IgnitionMap(this, 0x51e74, 0, "C", 2, "Gear Group 2"));

            AddIgnitionMap(new IgnitionMap(this, 0x51e78, 1, "A", 2, "Gear Group 2"));
            AddIgnitionMap(new IgnitionMap(this, 0x51e7c, 1, "B", 2, "Gear Group 2"));
            AddIgnitionMap(new IgnitionMap(this, 0x51e80, 1, "C", 2, "Gear Group 2"));

            AddIgnitionMap(new IgnitionMap(this, 0x51e84, 0, "A", 3, "Gear Group 2"));
            AddIgnitionMap(new IgnitionMap(this, 0x51e88, 0, "B", 3, "Gear Group 2"));
            AddIgnitionMap(new IgnitionMap(this, 0x51e8c, 0, "C", 3, "Gear Group 2"));

            AddIgnitionMap(new IgnitionMap(this, 0x51e90, 1, "A", 3, "Gear Group 2"));
            AddIgnitionMap(new IgnitionMap(this, 0x51e94, 1, "B", 3, "Gear Group 2"));
            AddIgnitionMap(new IgnitionMap(this, 0x51e98, 1, "C", 3, "Gear Group 2"));

            AddIgnitionMap(new IgnitionMap(this, 0x51e9c, 0, "A", 4, "Gear Group 2"));
            AddIgnitionMap(new IgnitionMap(this, 0x51ea0, 0, "B", 4, "Gear Group 2"));
            AddIgnitionMap(new IgnitionMap(this, 0x51ea4, 0, "C", 4, "Gear Group 2"));

            AddIgnitionMap(new IgnitionMap(this, 0x51ea8, 1, "A", 4, "Gear Group 2"));
            AddIgnitionMap(new IgnitionMap(this, 0x51eac, 1, "B", 4, "Gear Group 2"));
            AddIgnitionMap(new IgnitionMap(this, 0x51eb0, 1, "C", 4, "Gear Group 2"));

            // Gear Group 3 starts 72 slots in: 0x51d94 + 0x120 = 0x51eb4. Its last entry, 0x51f10,
            // ends the ignition range.
            AddIgnitionMap(new IgnitionMap(this, 0x51eb4, 0, "A", 1, "Gear Group 3"));
            AddIgnitionMap(new IgnitionMap(this, 0x51eb8, 0, "B", 1, "Gear Group 3"));
            AddIgnitionMap(new IgnitionMap(this, 0x51ebc, 0, "C", 1, "Gear Group 3"));

            AddIgnitionMap(new IgnitionMap(this, 0x51ec0, 1, "A", 1, "Gear Group 3"));
            AddIgnitionMap(new IgnitionMap(this, 0x51ec4, 1, "B", 1, "Gear Group 3"));
            AddIgnitionMap(new IgnitionMap(this, 0x51ec8, 1, "C", 1, "Gear Group 3"));

            AddIgnitionMap(new IgnitionMap(this, 0x51ecc, 0, "A", 2, "Gear Group 3"));
            AddIgnitionMap(new IgnitionMap(this, 0x51ed0, 0, "B", 2, "Gear Group 3"));
            AddIgnitionMap(new IgnitionMap(this, 0x51ed4, 0, "C", 2, "Gear Group 3"));

            AddIgnitionMap(new IgnitionMap(this, 0x51ed8, 1, "A", 2, "Gear Group 3"));
            AddIgnitionMap(new IgnitionMap(this, 0x51edc, 1, "B", 2, "Gear Group 3"));
            AddIgnitionMap(new IgnitionMap(this, 0x51ee0, 1, "C", 2, "Gear Group 3"));

            AddIgnitionMap(new IgnitionMap(this, 0x51ee4, 0, "A", 3, "Gear Group 3"));
            AddIgnitionMap(new IgnitionMap(this, 0x51ee8, 0, "B", 3, "Gear Group 3"));
            AddIgnitionMap(new IgnitionMap(this, 0x51eec, 0, "C", 3, "Gear Group 3"));

            AddIgnitionMap(new IgnitionMap(this, 0x51ef0, 1, "A", 3, "Gear Group 3"));
            AddIgnitionMap(new IgnitionMap(this, 0x51ef4, 1, "B", 3, "Gear Group 3"));
            AddIgnitionMap(new IgnitionMap(this, 0x51ef8, 1, "C", 3, "Gear Group 3"));

            AddIgnitionMap(new IgnitionMap(this, 0x51efc, 0, "A", 4, "Gear Group 3"));
            AddIgnitionMap(new IgnitionMap(this, 0x51f00, 0, "B", 4, "Gear Group 3"));
            AddIgnitionMap(new IgnitionMap(this, 0x51f04, 0, "C", 4, "Gear Group 3"));

            AddIgnitionMap(new IgnitionMap(this, 0x51f08, 1, "A", 4, "Gear Group 3"));
            AddIgnitionMap(new IgnitionMap(this, 0x51f0c, 1, "B", 4, "Gear Group 3"));
            AddIgnitionMap(new IgnitionMap(this, 0x51f10, 1, "C", 4, "Gear Group 3"));

            //STP
            AddOtherMap(new STPOpeningMap(this, 0x517b8, "STP Opening", 0, "A", 0, "Gear 0"));
            // STP Opening maps go to the other-maps list. They fill 42 slots, from 0x517b8 to
            // 0x5185c, as seven labels "Gear 0" to "Gear 6" of six slots each. The fifth argument
            // is fixed at 0. Example: "Gear 3" starts 18 slots in, 0x517b8 + 18×4 = 0x51800.
            AddOtherMap(new STPOpeningMap(this, 0x517bc, "STP Opening", 0, "B", 0, "Gear 0"));
            AddOtherMap(new STPOpeningMap(this, 0x517c0, "STP Opening", 0, "C", 0, "Gear 0"));
            AddOtherMap(new STPOpeningMap(this, 0x517c4, "STP Opening", 1, "A", 0, "Gear 0"));
            AddOtherMap(new STPOpeningMap(this, 0x517c8, "STP Opening", 1, "B", 0, "Gear 0"));
            AddOtherMap(new STPOpeningMap(this, 0x517cc, "STP Opening", 1, "C", 0, "Gear 0"));

            AddOtherMap(new STPOpeningMap(this, 0x517d0, "STP Opening", 0, "A", 0, "Gear 1"));
            AddOtherMap(new STPOpeningMap(this, 0x517d4, "STP Opening", 0, "B", 0, "Gear 1"));
            AddOtherMap(new STPOpeningMap(this, 0x517d8, "STP Opening", 0, "C", 0, "Gear 1"));
            AddOtherMap(new STPOpeningMap(this, 0x517dc, "STP Opening", 1, "A", 0, "Gear 1"));
            AddOtherMap(new STPOpeningMap(this, 0x517e0, "STP Opening", 1, "B", 0, "Gear 1"));
            AddOtherMap(new STPOpeningMap(this, 0x517e4, "STP Opening", 1, "C", 0, "Gear 1"));

            AddOtherMap(new STPOpeningMap(this, 0x517e8, "STP Opening", 0, "A", 0, "Gear 2"));
            AddOtherMap(new STPOpeningMap(this, 0x517ec, "STP Opening", 0, "B", 0, "Gear 2"));
            AddOtherMap(new STPOpeningMap(this, 0x517f0, "STP Opening", 0, "C", 0, "Gear 2"));
            AddOtherMap(new STPOpeningMap(this, 0x517f4, "STP Opening", 1, "A", 0, "Gear 2"));
            AddOtherMap(new STPOpeningMap(this, 0x517f8, "STP Opening", 1, "B", 0, "Gear 2"));
            AddOtherMap(new STPOpeningMap(this, 0x517fc, "STP Opening", 1, "C", 0, "Gear 2"));

            AddOtherMap(new STPOpeningMap(this, 0x51800, "STP Opening", 0, "A", 0, "Gear 3"));
            AddOtherMap(new STPOpeningMap(this, 0x51804, "STP Opening", 0, "B", 0, "Gear 3"));
            AddOtherMap(new STPOpeningMap(this, 0x51808, "STP Opening", 0, "C", 0, "Gear 3"));
            AddOtherMap(new STPOpeningMap(this, 0x5180c, "STP Opening", 1, "A", 0, "Gear 3"));
            AddOtherMap(new STPOpeningMap(this, 0x51810, "STP Opening", 1, "B", 0, "Gear 3"));
            AddOtherMap(new STPOpeningMap(this, 0x51814, "STP Opening", 1, "C", 0, "Gear 3"));

            AddOtherMap(new STPOpeningMap(this, 0x51818, "STP Opening", 0, "A", 0, "Gear 4"));
            AddOtherMap(new STPOpeningMap(this, 0x5181c, "STP Opening", 0, "B", 0, "Gear 4"));
            AddOtherMap(new STPOpeningMap(this, 0x51820, "STP Opening", 0, "C", 0, "Gear 4"));
            AddOtherMap(new STPOpeningMap(this, 0x51824, "STP Opening", 1, "A", 0, "Gear 4"));
            AddOtherMap(new STPOpeningMap(this, 0x51828, "STP Opening", 1, "B", 0, "Gear 4"));
            AddOtherMap(new STPOpeningMap(this, 0x5182c, "STP Opening", 1, "C", 0, "Gear 4"));

            AddOtherMap(new STPOpeningMap(this, 0x51830, "STP Opening", 0, "A", 0, "Gear 5"));
            AddOtherMap(new STPOpeningMap(this, 0x51834, "STP Opening", 0, "B", 0, "Gear 5"));
            AddOtherMap(new STPOpeningMap(this, 0x51838, "STP Opening", 0, "C", 0, "Gear 5"));
            AddOtherMap(new STPOpeningMap(this, 0x5183c, "STP Opening", 1, "A", 0, "Gear 5"));
            AddOtherMap(new STPOpeningMap(this, 0x51840, "STP Opening", 1, "B", 0, "Gear 5"));
            AddOtherMap(new STPOpeningMap(this, 0x51844, "STP Opening", 1, "C", 0, "Gear 5"));

            AddOtherMap(new STPOpeningMap(this, 0x51848, "STP Opening", 0, "A", 0, "Gear 6"));
            AddOtherMap(new STPOpeningMap(this, 0x5184c, "STP Opening", 0, "B", 0, "Gear 6"));
            AddOtherMap(new STPOpeningMap(this, 0x51850, "STP Opening", 0, "C", 0, "Gear 6"));
            AddOtherMap(new STPOpeningMap(this, 0x51854, "STP Opening", 1, "A", 0, "Gear 6"));
            AddOtherMap(new STPOpeningMap(this, 0x51858, "STP Opening", 1, "B", 0, "Gear 6"));
            AddOtherMap(new STPOpeningMap(this, 0x5185c, "STP Opening", 1, "C", 0, "Gear 6"));


            // STP Fuel uses the same 42-slot layout, from 0x523e4 to 0x52488. It starts eight
            // slots past the last TPS slot, 0x523c0. The slots from 0x523c4 to 0x523e0 are not
            // registered by this method.
            AddOtherMap(new STPFuelMap(this, 0x523e4, "STP Fuel", 0, "A", 0, "Gear 0"));
            AddOtherMap(new STPFuelMap(this, 0x523e8, "STP Fuel", 0, "B", 0, "Gear 0"));
            AddOtherMap(new STPFuelMap(this, 0x523ec, "STP Fuel", 0, "C", 0, "Gear 0"));
            AddOtherMap(new STPFuelMap(this, 0x523f0, "STP Fuel", 1, "A", 0, "Gear 0"));
            AddOtherMap(new STPFuelMap(this, 0x523f4, "STP Fuel", 1, "B", 0, "Gear 0"));
            AddOtherMap(new STPFuelMap(this, 0x523f8, "STP Fuel", 1, "C", 0, "Gear 0"));

            AddOtherMap(new STPFuelMap(this, 0x523fc, "STP Fuel", 0, "A", 0, "Gear 1"));
            AddOtherMap(new STPFuelMap(this, 0x52400, "STP Fuel", 0, "B", 0, "Gear 1"));
            AddOtherMap(new STPFuelMap(this, 0x52404, "STP Fuel", 0, "C", 0, "Gear 1"));
            AddOtherMap(new STPFuelMap(this, 0x52408, "STP Fuel", 1, "A", 0, "Gear 1"));
            AddOtherMap(new STPFuelMap(this, 0x5240c, "STP Fuel", 1, "B", 0, "Gear 1"));
            AddOtherMap(new STPFuelMap(this, 0x52410, "STP Fuel", 1, "C", 0, "Gear 1"));

            AddOtherMap(new STPFuelMap(this, 0x52414, "STP Fuel", 0, "A", 0, "Gear 2"));
            AddOtherMap(new STPFuelMap(this, 0x52418, "STP Fuel", 0, "B", 0, "Gear 2"));
            AddOtherMap(new STPFuelMap(this, 0x5241c, "STP Fuel", 0, "C", 0, "Gear 2"));
            AddOtherMap(new STPFuelMap(this, 0x52420, "STP Fuel", 1, "A", 0, "Gear 2"));
            AddOtherMap(new STPFuelMap(this, 0x52424, "STP Fuel", 1, "B", 0, "Gear 2"));
            AddOtherMap(new STPFuelMap(this, 0x52428, "STP Fuel", 1, "C", 0, "Gear 2"));

            AddOtherMap(new STPFuelMap(this, 0x5242c, "STP Fuel", 0, "A", 0, "Gear 3"));
            AddOtherMap(new STPFuelMap(this, 0x52430, "STP Fuel", 0, "B", 0, "Gear 3"));
            AddOtherMap(new STPFuelMap(this, 0x52434, "STP Fuel", 0, "C", 0, "Gear 3"));
            AddOtherMap(new STPFuelMap(this, 0x52438, "STP Fuel", 1, "A", 0, "Gear 3"));
            AddOtherMap(new STPFuelMap(this, 0x5243c, "STP Fuel", 1, "B", 0, "Gear 3"));
            AddOtherMap(new STPFuelMap(this, 0x52440, "STP Fuel", 1, "C", 0, "Gear 3"));

            AddOtherMap(new STPFuelMap(this, 0x52444, "STP Fuel", 0, "A", 0, "Gear 4"));
            AddOtherMap(new STPFuelMap(this, 0x52448, "STP Fuel", 0, "B", 0, "Gear 4"));
            AddOtherMap(new STPFuelMap(this, 0x5244c, "STP Fuel", 0, "C", 0, "Gear 4"));
            AddOtherMap(new STPFuelMap(this, 0x52450, "STP Fuel", 1, "A", 0, "Gear 4"));
            AddOtherMap(new STPFuelMap(this, 0x52454, "STP Fuel", 1, "B", 0, "Gear 4"));
            AddOtherMap(new STPFuelMap(this, 0x52458, "STP Fuel", 1, "C", 0, "Gear 4"));

            AddOtherMap(new STPFuelMap(this, 0x5245c, "STP Fuel", 0, "A", 0, "Gear 5"));
            AddOtherMap(new STPFuelMap(this, 0x52460, "STP Fuel", 0, "B", 0, "Gear 5"));
            AddOtherMap(new STPFuelMap(this, 0x52464, "STP Fuel", 0, "C", 0, "Gear 5"));
            AddOtherMap(new STPFuelMap(this, 0x52468, "STP Fuel", 1, "A", 0, "Gear 5"));
            AddOtherMap(new STPFuelMap(this, 0x5246c, "STP Fuel", 1, "B", 0, "Gear 5"));
            AddOtherMap(new STPFuelMap(this, 0x52470, "STP Fuel", 1, "C", 0, "Gear 5"));

            AddOtherMap(new STPFuelMap(this, 0x52474, "STP Fuel", 0, "A", 0, "Gear 6"));
            AddOtherMap(new STPFuelMap(this, 0x52478, "STP Fuel", 0, "B", 0, "Gear 6"));
            AddOtherMap(new STPFuelMap(this, 0x5247c, "STP Fuel", 0, "C", 0, "Gear 6"));
            AddOtherMap(new STPFuelMap(this, 0x52480, "STP Fuel", 1, "A", 0, "Gear 6"));
            AddOtherMap(new STPFuelMap(this, 0x52484, "STP Fuel", 1, "B", 0, "Gear 6"));
            AddOtherMap(new STPFuelMap(this, 0x52488, "STP Fuel", 1, "C", 0, "Gear 6"));

            // INJ
            AddOtherMap(new InjectorBalanceMap(this, 0x5222c, "Injector Balance", 0, "A", 0, ""));
            // Injector balance runs in a different order from the other families. The second
            // argument alternates fastest (0 then 1) before the letter advances, across six slots
            // from 0x5222c to 0x52240, all with an empty label. The slot after 0x52240 is the
            // first IAP entry.
            AddOtherMap(new InjectorBalanceMap(this, 0x52230, "Injector Balance", 1, "A", 0, ""));
            AddOtherMap(new InjectorBalanceMap(this, 0x52234, "Injector Balance", 0, "B", 0, ""));
            AddOtherMap(new InjectorBalanceMap(this, 0x52238, "Injector Balance", 1, "B", 0, ""));
            AddOtherMap(new InjectorBalanceMap(this, 0x5223c, "Injector Balance", 0, "C", 0, ""));
            AddOtherMap(new InjectorBalanceMap(this, 0x52240, "Injector Balance", 1, "C", 0, ""));

            // Bin File Settings
            BinFileSetting bfs_ECUMode = new BinFileSetting(BinFileSettingType.List, "ECU Mode",
                "What is ECU Mode?\nThere are several variations of the Gen 2 Hayabusa ECU. USA, California model, European, Generic.\nIf you choose the wrong one you may have issues with ignition lock FI code popping up and bike not starting, simply select the correct one and reflash.");
            // These list strings must match SetECUMode's case labels exactly. A string switch
            // compares ordinally and is case-sensitive, so any other spelling makes the setter
            // throw.
            bfs_ECUMode.Values.Add("EU");
            bfs_ECUMode.Values.Add("US");
            bfs_ECUMode.Values.Add("Cal");
            bfs_ECUMode.Values.Add("Gen");
            // The setting holds delegates to private methods. The host reaches them only through
            // BinFileSetting, so the methods need not be public.
            bfs_ECUMode.SetValue = new BinFileSetting.SetSettingValue(SetECUMode);
            bfs_ECUMode.GetValue = new BinFileSetting.GetSettingValue(GetECUMode);
            this.BinFileSettings.Add(bfs_ECUMode);

            // For Boolean settings the setter receives a boxed bool, and the getter returns one
            // that the host must unbox.
            BinFileSetting bfs_HO2Sensor = new BinFileSetting(BinFileSettingType.Boolean, "HO2 Sensor", "Enable/Disable the Heated Oxygen Sensor");
            bfs_HO2Sensor.SetValue = new BinFileSetting.SetSettingValue(SetHO2Value);
            bfs_HO2Sensor.GetValue = new BinFileSetting.GetSettingValue(GetHO2Value);
            this.BinFileSettings.Add(bfs_HO2Sensor);

            BinFileSetting bfs_PAIRValve = new BinFileSetting(BinFileSettingType.Boolean, "PAIR Valve", "Enable/Disable the PAIR Valve");
            bfs_PAIRValve.SetValue = new BinFileSetting.SetSettingValue(SetPairValue);
            bfs_PAIRValve.GetValue = new BinFileSetting.GetSettingValue(GetPairValue);
            this.BinFileSettings.Add(bfs_PAIRValve);

            // Registered as a Button with only SetValue assigned. GetValue is not set for this
            // entry.
            BinFileSetting bfs_BoostFuel = new BinFileSetting(BinFileSettingType.Button, "Boostfuel", "Boostfuel Module");
            bfs_BoostFuel.SetValue = new BinFileSetting.SetSettingValue(SetBoostFuel);
            this.BinFileSettings.Add(bfs_BoostFuel);
        }

        /// <summary>
        /// Accepts an image only when its ECU ID equals one of five exact strings. String == is
        /// ordinal and case-sensitive. A null ID matches none of them, so the result is false.
        /// </summary>
        public override bool CheckECUID(byte[] binFileData)
        {
            // The ID is read from the array passed in, through the base GetECUID. The array need
            // not be the image already loaded into this instance.
            string ecuid = this.GetECUID(binFileData);

            if (ecuid == "DJ18SE10" ||
                ecuid == "DJ18SE11" ||
                ecuid == "DJ18SE20" ||
                ecuid == "DJ18SE00" ||
                ecuid == "DJ18SE55")
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Every mode writes the same 11 offsets, and only the values differ. Switching modes
        /// therefore overwrites all bytes the previous mode set. A null value throws at ToString.
        /// An unmatched string reaches the default branch and throws before any byte is written.
        /// </summary>
        private void SetECUMode(object value)
        {
            switch (value.ToString())
            {
                case "EU":
                    SetByte(0x723d8, 0x03);
                    SetByte(0x723eb, 0xff);
                    SetByte(0x72aaa, 0x0c);
                    SetByte(0x72aab, 0x0c);
                    SetByte(0x72aad, 0x0c);
                    SetByte(0x72aae, 0x0c);
                    SetByte(0x7D0FF, 0x30);
                    // 0xFFFF6 gets a different value in each mode: 0x30 here, 0x31 for US, 0x32
                    // for Cal and 0x35 for Gen. This is the only byte GetECUMode reads back.
                    SetByte(0xFFFF6, 0x30);
                    SetByte(0xFFFF7, 0x30);
                    SetByte(0x7D10f, 0x30);
                    SetByte(0x7D252, 0x4B);
                    break;
                // US writes the same first six bytes as Cal and Gen, except that Gen puts 0x00 at
                // 0x723eb. US differs from Cal from 0x7D0FF on and from Gen at 0xFFFF6 and
                // 0xFFFF7.
                case "US":
                    SetByte(0x723d8, 0x01);
                    SetByte(0x723eb, 0x80);
                    SetByte(0x72aaa, 0x00);
                    SetByte(0x72aab, 0x00);
                    SetByte(0x72aad, 0x00);
                    SetByte(0x72aae, 0x00);
                    SetByte(0x7D0FF, 0x31);
                    SetByte(0xFFFF6, 0x31);
                    SetByte(0xFFFF7, 0x31);
                    SetByte(0x7D10f, 0x30);
                    SetByte(0x7D252, 0x00);
                    break;
                // Cal writes 0x32 at 0x7D10f, the only mode that changes that byte from 0x30. It
                // also writes 0xFF at 0x7D252.
                case "Cal":
                    SetByte(0x723d8, 0x01);
                    SetByte(0x723eb, 0x80);
                    SetByte(0x72aaa, 0x00);
                    SetByte(0x72aab, 0x00);
                    SetByte(0x72aad, 0x00);
                    SetByte(0x72aae, 0x00);
                    SetByte(0x7D0FF, 0x32);
                    SetByte(0xFFFF6, 0x32);
                    SetByte(0xFFFF7, 0x30);
                    SetByte(0x7D10f, 0x32);
                    SetByte(0x7D252, 0xFF);
                    break;
                // Gen writes 0x31 at 0x7D0FF, the same as US. Only 0xFFFF6, 0xFFFF7 and 0x723eb
                // separate the two modes.
                case "Gen":
                    SetByte(0x723d8, 0x01);
                    SetByte(0x723eb, 0x00);
                    SetByte(0x72aaa, 0x00);
                    SetByte(0x72aab, 0x00);
                    SetByte(0x72aad, 0x00);
                    SetByte(0x72aae, 0x00);
                    SetByte(0x7D0FF, 0x31);
                    SetByte(0xFFFF6, 0x35);
                    SetByte(0xFFFF7, 0x35);
                    SetByte(0x7D10f, 0x30);
                    SetByte(0x7D252, 0x00);
                    break;
                default:
                    // Reached only for a string outside the four cases. The exception's argument
                    // names the setting, not a method parameter.
                    throw new ArgumentOutOfRangeException("ECU Mode");
            }
        }

        /// <summary>
        /// Decodes the mode from the single byte at 0xFFFF6, so the other ten bytes SetECUMode
        /// writes are not consulted. Example: after SetECUMode("Gen") that byte is 0x35, which
        /// decodes to "Gen". The shared 0x31 at 0x7D0FF could not tell US and Gen apart, but
        /// 0xFFFF6 can.
        /// </summary>
        private object GetECUMode()
        {
            string ecuMode = string.Empty;

            switch (GetByte(0xFFFF6))
            {
                case 0x30: ecuMode = "EU"; break;
                case 0x31: ecuMode = "US"; break;
                case 0x32: ecuMode = "Cal"; break;
                case 0x35: ecuMode = "Gen"; break;
                // Any byte value other than the four listed throws instead of returning a mode. A
                // host that reads settings on such an image gets an exception.
                default:
                    throw new ArgumentOutOfRangeException("ECU Mode");
            }

            return ecuMode;
        }

        /// <summary>
        /// (bool)value unboxes the argument. Any other boxed type throws InvalidCastException, and
        /// null throws NullReferenceException. Both offsets are written on every call, but the
        /// getter looks only at 0x73b5d.
        /// </summary>
        private void SetHO2Value(object value)
        {
            if ((bool)value)
            {
                SetByte(0x73b5d, 0x80); // HO2 enable
                SetByte(0x7ca17, 0xff); // HO2 enable
            }
            else
            {
                SetByte(0x73b5d, 0x00); // HO2 disable
                SetByte(0x7ca17, 0x80); // HO2 disable
            }
        }

        /// <summary>
        /// Returns true only when 0x73b5d holds exactly 0x80, which is what the true branch writes.
        /// The false branch's 0x00, or any other value, reads as false.
        /// </summary>
        private object GetHO2Value()
        {
            return (GetByte(0x73b5d) == 0x80);
        }

        /// <summary>
        /// Writes the four consecutive bytes 0x51794–0x51797 plus 0x7D24c as one set. True writes
        /// FE FF FC A8 and 0xff, and false writes 70 00 70 00 and 0x80. The same unboxing rules as
        /// SetHO2Value apply to value.
        /// </summary>
        private void SetPairValue(object value)
        {

            if ((bool)value)
            {
                SetByte(0x51794, 0xFE);
                SetByte(0x51795, 0xFF);
                SetByte(0x51796, 0xFC);
                SetByte(0x51797, 0xA8);
                SetByte(0x7D24c, 0xff);
            }
            else
            {
                SetByte(0x51794, 0x70);
                SetByte(0x51795, 0x00);
                SetByte(0x51796, 0x70);
                SetByte(0x51797, 0x00);
                SetByte(0x7D24c, 0x80);
            }
        }

        private object GetPairValue()
        {
            // Checks only the first of the four bytes. 0xFE, written by the true branch, reads as
            // true. 0x70 from the false branch, or any other value, reads as false.
            return (GetByte(0x51794) == 0xFE);
        }

        private void SetBoostFuel(object value)
        {
            throw new Exception("Not Implemented Yet!!!");
        }

        #endregion
    }
}

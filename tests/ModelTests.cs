/*
 * Checks the map registry and value conversion of the model image classes directly, without any
 * windows. Each test starts from LoadNew, which fills an image from its template and registers its
 * maps and settings. It then adds extra maps, reloads the same bytes, or edits cells through both
 * the raw and the converted view.
 */
using System;
using tormemex.com.Interfaces;
using tormemex.com.Suzuki.m32r;
using Xunit;

namespace tormemex.Tests
{
    public class ModelTests
    {
        /// <summary>
        /// Returns a second-model image already filled by LoadNew, so the lookups below have
        /// registered maps to find.
        /// </summary>
        private static HayabusaGen2 NewSecondModelImage()
        {
            HayabusaGen2 image = new HayabusaGen2();
            image.LoadNew();
            return image;
        }

        [Fact]
        public void AMapWithNoGearGroupStandsForItsCylindersGearsBesideALaterMapOfThatCylinder()
        {
            HayabusaGen2 image = NewSecondModelImage();
            IMap ignition = new IgnitionMap(image, 0x51d94, 9, "A", 1, "");
            IMap fuel = new TPSFuelMap(image, 0x52304, "TPS", 9, "A", 1, "");

            // Each ungrouped map is registered before a map of the same cylinder that carries a
            // gear group, so the later registration must not take its place.
            image.AddIgnitionMap(ignition);
            image.AddIgnitionMap(new IgnitionMap(image, 0x51df4, 9, "A", 1, "Gear Group 1"));
            image.AddFuelMap(fuel);
            image.AddFuelMap(new TPSFuelMap(image, 0x52308, "TPS", 9, "A", 1, "Gears 1-6"));

            // Asking with the same arguments the ungrouped maps were registered with returns those
            // exact objects, while gear 0 with a named group yields a GroupMap.
            Assert.Same(ignition, image.GetIgnitionMap(9, "A", 1, ""));
            Assert.Same(fuel, image.GetFuelMap("TPS", 9, "A", 1, ""));
            Assert.IsType<GroupMap>(image.GetIgnitionMap(9, "A", 0, "Gear Group 1"));
        }

        [Fact]
        public void LoadingAgainRegistersEachMapAndSettingOnce()
        {
            foreach (IBinFile image in new IBinFile[] { new tormemex.com.Suzuki.SH705x.Models.HayabusaGen1(), new HayabusaGen2() })
            {
                image.LoadNew();
                int[] counts = { image.FuelMaps.Count, ((BinFileBase)image).IgnitionMaps.Count, image.BinFileSettings.Count };

                // Reloads a copy of the same bytes, so only the registration logic differs from
                // the first load, and none of the three counts may grow.
                image.Load((byte[])image.BinaryData.Clone());

                Assert.Equal(counts, new[] { image.FuelMaps.Count, ((BinFileBase)image).IgnitionMaps.Count, image.BinFileSettings.Count });
                // The first type, map select, mode and gear group entries with cylinder 1 must
                // still resolve to a map after reloading.
                Assert.NotNull(image.GetFuelMap(image.FuelMapTypes[0], image.MapSelect[0], image.FuelMapModes[0], 1, image.FuelMapGearGroups[0]));
            }
        }

        [Fact]
        public void ConvertedTablesFollowTheValueStoredInTheImage()
        {
            HayabusaGen2 image = NewSecondModelImage();
            foreach (IMap map in new[] { image.GetIgnitionMap(0, "A", 1, "Gear Group 1"), image.GetOtherMap("STP Fuel", 0, "A", 0, "Gear 0"), image.GetOtherMap("STP Opening", 0, "A", 0, "Gear 0") })
            {
                double[,] shown = map.DataValues;
                // The array taken before the raw edit must already show the new converted value,
                // so DataValues hands out a table that is kept in step with the bytes.
                map.SetRawDataValue(0, 0, map.GetRawDataValue(0, 0) + 1);
                Assert.Equal(map.GetDataValue(0, 0), shown[0, 0]);

                // Index order is swapped: SetDataValue(1, 0) shows up at DataValues[0, 1].
                map.SetDataValue(1, 0, 1000);
                Assert.Equal(map.GetDataValue(1, 0), map.DataValues[0, 1]);
            }

            // A whole percent written back as the editor shows it keeps the raw value it stands for.
            IMap opening = image.GetOtherMap("STP Opening", 0, "A", 0, "Gear 0");
            opening.SetRawDataValue(0, 0, 23);
            opening.SetDataValue(0, 0, Math.Round(opening.GetDataValue(0, 0)));
            Assert.Equal(23, opening.GetRawDataValue(0, 0));
        }
    }
}

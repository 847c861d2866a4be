/*
 * Converts a fade-setting index to seconds, and converts between arc power and light level through
 * one shared table built on first use. ArcPowerToLightLevel clamps its input to 1 to 30 and reads
 * the table by key. LightLevelToArcPower clamps its level to 1 to 31, scans every entry for the
 * value nearest that level, and returns that entry's key. FadeIndexToSecond uses a fixed switch
 * and touches no table. After the table is built no shown method writes to it, so the methods need
 * no call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Utility
{
    public static class Dali
    {
        /// <summary>
        /// Built once when the type is first used. LightLevelToArcPower walks this table in the
        /// order GetArcPowerToLightLevelDict adds entries, so among entries equally near a level
        /// the one added later wins.
        /// </summary>
        private static  readonly Dictionary<Int32, Double> _arcPowerToLightLevelDict = GetArcPowerToLightLevelDict();

        /// <summary>
        /// 淡入、淡出时间设置对话框索引转换成秒
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static Double FadeIndexToSecond(Int32 index)
        {
            // Index 0 and any index outside 0 to 15, negative ones included, give 0.7 seconds.
            // Indices 1 to 15 give strictly rising times from 0.0 to 22.4 seconds; for example,
            // index 10 gives 5.0 and index 15 gives 22.4.
            switch (index)
            {
                case 0:
                    return 0.7; //灯具响应时间，默认0.7s

                // Index 1 is the only index that gives zero seconds, so it differs from index 0
                // and from the default, which both give 0.7.
                case 1:
                    return 0.0;

                case 2:
                    return 0.5;

                case 3:
                    return 1.0;

                case 4:
                    return 1.5;

                case 5:
                    return 2.0;

                case 6:
                    return 2.5;

                case 7:
                    return 3.0;

                case 8:
                    return 3.5;

                case 9:
                    return 4.0;

                case 10:
                    return 5.0;

                case 11:
                    return 6.0;

                case 12:
                    return 8.0;

                case 13:
                    return 12.0;

                case 14:
                    return 16.0;

                case 15:
                    return 22.4;

                // This matches case 0, so an index such as 16 or -1 gives 0.7 instead of throwing.
                default:
                    return 0.7;
            }
        }

        /// <summary>
        /// 弧功率转换成亮度值
        /// </summary>
        /// <param name="arcPower">弧功率</param>
        /// <returns>亮度</returns>
        public static Int32 ArcPowerToLightLevel(Int32 arcPower)
        {
            // Clamping comes before the key check. Zero or a negative value becomes 1, which gives
            // 4, and anything above 30 becomes 30, which gives 20, so values outside the range
            // never reach the throw.
            arcPower = Math.Max(arcPower, 1);
            arcPower = Math.Min(arcPower, 30);

            // Only some keys from 1 to 30 are in the table. After clamping, a value such as 7, 8,
            // 13 or 28 has no key and reaches this throw, while 4 gives 24 and 5 gives 23.
            if (!_arcPowerToLightLevelDict.ContainsKey(arcPower))
            {
                throw new ArgumentException("引数值异常！arcPower");
            }

            // Every value in the table is a whole number, so rounding only turns the Double into
            // an Int32; for example, arc power 15 gives 28.
            return (Int32)(Math.Round(_arcPowerToLightLevelDict[arcPower]));
        }

        /// <summary>
        /// 亮度转换成弧功率
        /// </summary>
        /// <param name="lightLevel"></param>
        /// <returns></returns>
        public static Int32 LightLevelToArcPower(Int32 lightLevel)
        {
            // Key 1 is kept only if no entry comes within the starting distance. For a clamped
            // level, the values 4 and 20 to 31 always leave an entry within 8, so the result
            // always comes from the scan.
            Int32 result = 1;
            // This is the starting bound, and entries farther than it are skipped until a nearer
            // one is taken. Ties are accepted, so for level 24 the entry at 4, exactly 20 away, is
            // taken first and then replaced by nearer ones.
            Double distance = 20.0;
            // Levels outside the range are pulled in rather than rejected: level 0 becomes 1 and
            // returns key 1, and level 100 becomes 31 and returns key 37.
            lightLevel = Math.Max(1, lightLevel);
            lightLevel = Math.Min(31, lightLevel);
            if (lightLevel < 1)
            {
                throw new ArgumentException("引数值异常！lightLevel");
            }
            if (lightLevel > 31)
            {
                throw new ArgumentException("引数值异常！lightLevel");
            }

            Double dis = 0.0;
            // Entries come back in the order they were added, which is rising light level except
            // for the first and the last entry, so every entry is weighed and the nearest wins.
            foreach (KeyValuePair<Int32, Double> kv in _arcPowerToLightLevelDict)
            {
                // Worked example for level 22: 4 gives distance 18, so result 1. Then 21 gives
                // distance 1, so result 2. Then 22 gives distance 0, so result 3. No later entry
                // is nearer, so 3 is returned.
                dis = Math.Abs(lightLevel - kv.Value);
                if (dis > distance)
                {
                    // An entry farther away than the best so far is skipped. For level 31, entry
                    // 1 (4) is 27 away and skipped, and entry 37 (31) is taken.
                    continue;
                }
                // A tie reaches this line as well, so the later entry wins. Level 12 is 8 away
                // from both 4 (key 1) and 20 (key 30), and key 30, added last, is returned.
                result = kv.Key;
                distance = dis;
            }

            // Levels 1 to 11 give key 1, and levels 12 to 20 give key 30. Levels 21 to 31 give
            // keys 2, 3, 5, 4, 32, 33, 34, 15, 35, 36 and 37 in turn, so the returned key can be
            // above 30.
            return result;
        }

        /// <summary>
        /// Maps arc power to light level. Keys are unique, and Add throws on a duplicate key, so
        /// each new pair needs a key not already used. Values rise by 1 from 21 upward in the order
        /// added.
        /// </summary>
        private static Dictionary<Int32, Double> GetArcPowerToLightLevelDict()
        {
            Dictionary<Int32, Double> dict = new Dictionary<Int32, Double>();
            // The first entry is the only one below 20 besides the last. A requested level near 1
            // lands on key 1.
            dict.Add(1, 4.0);
            // From this entry on, each value is one more than the last, while the keys jump
            // around. The scan depends only on the order of the values, not on the order of the
            // keys.
            dict.Add(2, 21.0);
            dict.Add(3, 22.0);
            // Keys 5 and 4 are added in this order, which keeps the values rising.
            // ArcPowerToLightLevel therefore gives 23 for arc power 5 and 24 for arc power 4, and
            // level 23 maps back to key 5.
            dict.Add(5, 23.0);
            dict.Add(4, 24.0);
            // Key 32 is above the 1 to 30 clamp of ArcPowerToLightLevel, so that method never
            // looks it up. It can only come back from LightLevelToArcPower, for level 25.
            dict.Add(32, 25);
            dict.Add(33, 26);
            dict.Add(34, 27);
            dict.Add(15, 28);
            dict.Add(35, 29);
            dict.Add(36, 30);
            dict.Add(37, 31);
            // Key 9 holds 32, which is above the 31 clamp of LightLevelToArcPower, so this value
            // is only returned by ArcPowerToLightLevel(9).
            dict.Add(9, 32);
            dict.Add(38, 33);
            dict.Add(39, 34);
            dict.Add(11, 35);
            dict.Add(24, 36);
            dict.Add(40, 37);
            dict.Add(41, 38);
            dict.Add(42, 39);
            dict.Add(43, 40);
            dict.Add(44, 41);
            dict.Add(45, 42);
            dict.Add(46, 43);
            dict.Add(27, 44);
            dict.Add(47, 45);
            dict.Add(48, 46);
            dict.Add(49, 47);
            dict.Add(50, 48);
            dict.Add(51, 49);
            dict.Add(52, 50);
            dict.Add(22, 51);
            dict.Add(53, 52);
            dict.Add(54, 53);
            dict.Add(55, 54);
            // ArcPowerToLightLevel raises 0 to 1 before the lookup, so for arc power 0 it returns
            // 4 and not this 55.
            dict.Add(0, 55);
            dict.Add(56, 56);
            dict.Add(57, 57);
            dict.Add(58, 58);
            dict.Add(59, 59);
            dict.Add(60, 60);
            dict.Add(61, 61);
            dict.Add(62, 62);
            dict.Add(63, 63);
            dict.Add(29, 64);
            dict.Add(64, 65);
            dict.Add(65, 66);
            dict.Add(66, 67);
            dict.Add(25, 68);
            dict.Add(67, 69);
            dict.Add(68, 70);
            dict.Add(69, 71);
            dict.Add(70, 72);
            dict.Add(71, 73);
            dict.Add(72, 74);
            dict.Add(73, 75);
            dict.Add(74, 76);
            dict.Add(26, 77);
            dict.Add(75, 78);
            dict.Add(76, 79);
            dict.Add(6, 80);
            dict.Add(77, 81);
            dict.Add(78, 82);
            dict.Add(79, 83);
            dict.Add(80, 84);
            dict.Add(81, 85);
            dict.Add(82, 86);
            dict.Add(83, 87);
            dict.Add(84, 88);
            dict.Add(85, 89);
            dict.Add(86, 90);
            dict.Add(87, 91);
            dict.Add(88, 92);
            dict.Add(89, 93);
            dict.Add(90, 94);
            dict.Add(91, 95);
            dict.Add(92, 96);
            dict.Add(93, 97);
            dict.Add(94, 98);
            dict.Add(95, 99);
            dict.Add(96, 100);
            dict.Add(97, 101);
            dict.Add(98, 102);
            // Keys inside 1 to 30 such as 10, 12 and 16 sit deep in the rising run.
            // ArcPowerToLightLevel returns 103, 148 and 244 for them.
            dict.Add(10, 103);
            dict.Add(99, 104);
            dict.Add(100, 105);
            dict.Add(101, 106);
            dict.Add(102, 107);
            dict.Add(103, 108);
            dict.Add(104, 109);
            dict.Add(105, 110);
            dict.Add(106, 111);
            dict.Add(107, 112);
            dict.Add(108, 113);
            dict.Add(109, 114);
            dict.Add(110, 115);
            dict.Add(111, 116);
            dict.Add(112, 117);
            dict.Add(113, 118);
            dict.Add(114, 119);
            dict.Add(31, 120);
            dict.Add(115, 121);
            dict.Add(116, 122);
            dict.Add(117, 123);
            dict.Add(118, 124);
            dict.Add(119, 125);
            dict.Add(120, 126);
            dict.Add(121, 127);
            dict.Add(122, 128);
            dict.Add(123, 129);
            dict.Add(124, 130);
            dict.Add(125, 131);
            dict.Add(126, 132);
            dict.Add(127, 133);
            dict.Add(128, 134);
            dict.Add(129, 135);
            dict.Add(130, 136);
            dict.Add(131, 137);
            dict.Add(132, 138);
            dict.Add(133, 139);
            dict.Add(134, 140);
            dict.Add(135, 141);
            dict.Add(136, 142);
            dict.Add(137, 143);
            dict.Add(138, 144);
            dict.Add(139, 145);
            dict.Add(140, 146);
            dict.Add(141, 147);
            dict.Add(12, 148);
            dict.Add(142, 149);
            dict.Add(143, 150);
            dict.Add(144, 151);
            dict.Add(145, 152);
            dict.Add(146, 153);
            dict.Add(147, 154);
            dict.Add(148, 155);
            dict.Add(149, 156);
            dict.Add(150, 157);
            dict.Add(151, 158);
            dict.Add(152, 159);
            dict.Add(153, 160);
            dict.Add(154, 161);
            dict.Add(155, 162);
            dict.Add(156, 163);
            dict.Add(157, 164);
            dict.Add(158, 165);
            dict.Add(159, 166);
            dict.Add(160, 167);
            dict.Add(161, 168);
            dict.Add(162, 169);
            dict.Add(163, 170);
            dict.Add(164, 171);
            dict.Add(165, 172);
            dict.Add(166, 173);
            dict.Add(167, 174);
            dict.Add(168, 175);
            dict.Add(169, 176);
            dict.Add(170, 177);
            dict.Add(171, 178);
            dict.Add(172, 179);
            dict.Add(173, 180);
            dict.Add(174, 181);
            dict.Add(175, 182);
            dict.Add(176, 183);
            dict.Add(177, 184);
            dict.Add(178, 185);
            dict.Add(179, 186);
            dict.Add(180, 187);
            dict.Add(181, 188);
            dict.Add(182, 189);
            dict.Add(183, 190);
            dict.Add(184, 191);
            dict.Add(185, 192);
            dict.Add(186, 193);
            dict.Add(187, 194);
            dict.Add(188, 195);
            dict.Add(189, 196);
            dict.Add(190, 197);
            dict.Add(191, 198);
            dict.Add(192, 199);
            dict.Add(193, 200);
            dict.Add(194, 201);
            dict.Add(195, 202);
            dict.Add(196, 203);
            dict.Add(197, 204);
            dict.Add(198, 205);
            dict.Add(199, 206);
            dict.Add(200, 207);
            dict.Add(201, 208);
            dict.Add(202, 209);
            dict.Add(203, 210);
            dict.Add(204, 211);
            dict.Add(205, 212);
            dict.Add(206, 213);
            dict.Add(207, 214);
            dict.Add(208, 215);
            dict.Add(209, 216);
            dict.Add(210, 217);
            dict.Add(211, 218);
            dict.Add(212, 219);
            dict.Add(213, 220);
            dict.Add(214, 221);
            dict.Add(215, 222);
            dict.Add(216, 223);
            dict.Add(217, 224);
            dict.Add(218, 225);
            dict.Add(219, 226);
            dict.Add(220, 227);
            dict.Add(221, 228);
            dict.Add(222, 229);
            dict.Add(223, 230);
            dict.Add(224, 231);
            dict.Add(225, 232);
            dict.Add(226, 233);
            dict.Add(227, 234);
            dict.Add(228, 235);
            dict.Add(229, 236);
            dict.Add(230, 237);
            dict.Add(231, 238);
            dict.Add(232, 239);
            dict.Add(233, 240);
            dict.Add(234, 241);
            dict.Add(235, 242);
            dict.Add(236, 243);
            dict.Add(16, 244);
            dict.Add(237, 245);
            dict.Add(238, 246);
            dict.Add(239, 247);
            dict.Add(240, 248);
            dict.Add(241, 249);
            dict.Add(242, 250);
            dict.Add(243, 251);
            dict.Add(244, 252);
            dict.Add(245, 253);
            dict.Add(246, 254);
            dict.Add(247, 255);
            dict.Add(248, 256);
            dict.Add(249, 257);
            dict.Add(250, 258);
            dict.Add(251, 259);
            dict.Add(252, 260);
            dict.Add(253, 261);
            dict.Add(254, 262);
            dict.Add(255, 263);
            dict.Add(256, 264);
            dict.Add(257, 265);
            dict.Add(258, 266);
            dict.Add(259, 267);
            dict.Add(260, 268);
            dict.Add(261, 269);
            dict.Add(262, 270);
            dict.Add(263, 271);
            dict.Add(264, 272);
            // This holds 273, the highest value in the table. The final entry after it drops back
            // to 20, below the whole run.
            dict.Add(265, 273);
            // This entry is added last, after the rising run. LightLevelToArcPower(20) finds it
            // here, and ArcPowerToLightLevel(30) returns 20 from here.
            dict.Add(30, 20);

            // The static field keeps this one instance for the life of the type. Its readonly
            // modifier fixes only the reference, and the entries stay as added here because no
            // shown method changes them.
            return dict;
        }
    }

}

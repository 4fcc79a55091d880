using System.Collections.Generic;
using WiringSystem.Presentor;
using WiringSystem.Presentor.ManHour;
using Xunit;

namespace CADvizor.Tests.WiringSystem
{
    // Assembly man-hours: the result form (Mh_ResultForm_Assy) groups the part numbers into
    // line categories, shares each category's man-hours out, works out the operators per process
    // group and, for a target ratio, adds or takes away operators (MhHelper); the man-hour
    // library's formulas are evaluated by MhHelper.FomulaCalculateStr.
    public class ManHourRuleTests
    {
        private static MH_Result_Part Part(string partNumber, double totalMH)
        {
            return new MH_Result_Part { Project = "PJ", Item = "MAIN", PartNumber = partNumber, TotalMH = totalMH };
        }

        [Fact]
        public void PartNumbersSharingTheLastSegmentShareOneCategoryAndItsManHours()
        {
            var a = Part("A-1-01", 30);
            var b = Part("A-1-02", 50);
            var c = Part("B-7-01", 70);
            var parts = new List<MH_Result_Part> { a, b, c };

            MhHelper.SumAndDictribute(parts);

            // "01" came first, so it is category 1 also for the third part; "02" is category 2.
            Assert.Equal(new[] { 1, 2, 1 }, new[] { a.Category, b.Category, c.Category });
            Assert.Equal(0.3, a.GRatio);
            Assert.Equal(1.0, b.GRatio);
            Assert.Equal(0.7, c.GRatio);

            // Once numbered, the categories are kept (the user moved b into category 1); a
            // category without man-hours gives shares of 0.
            b.Category = 1;
            var d = Part("C-1-09", 0);
            d.Category = 3;
            parts.Add(d);
            MhHelper.SumAndDictribute(parts);
            Assert.Equal(new[] { 1, 1, 1, 3 }, new[] { a.Category, b.Category, c.Category, d.Category });
            Assert.Equal(0.2, a.GRatio);
            Assert.Equal(0.33, b.GRatio);
            Assert.Equal(0.47, c.GRatio);
            Assert.Equal(0.0, d.GRatio);
        }

        private static MH_Place_Info_Assy Plant()
        {
            return new MH_Place_Info_Assy { OfficeHour = 8, OfficeDay = 20 };
        }

        [Fact]
        public void OperatorsPerProcessGroupAreRoundedUpOnlyFromFivePercentOn()
        {
            // 960 units a day in 8 hours: 30 s of sub work is exactly one operator, 61.2 s of hook
            // work 2.04 operators (2), 61.8 s after-work 2.06 operators (3); the feeder's
            // 28800 s a day is one direct operator outside the assembly count.
            var p = Part("A-1-01", 100);
            p.Plan_D = 960;
            p.Subtime = 30;
            p.WireHook = 61.2;
            p.WireAfter1 = 61.8;
            p.Feeder = 28800;
            var parts = new List<MH_Result_Part> { p };

            MhHelper.reCalculateResultForm(parts, Plant());

            Assert.Equal(8, p.WHour_Mod);
            Assert.Equal(120, p.UPH_Mod);
            Assert.Equal(960, p.Capa_D);
            Assert.Equal(19200, p.Capa_M);
            Assert.Equal(1, p.Subtime_Mod);
            Assert.Equal(2, p.WireAssy_Mod);
            Assert.Equal(3, p.WireAfter1_Mod);
            Assert.Equal(0, p.WireCircuit_Mod);
            Assert.Equal(6, p.OG_Mod);
            Assert.Equal(1, p.OG_Direct);
            Assert.Equal(7, p.OG_Total);
            Assert.Equal(5.1, p.OG_Cal, 6);
            Assert.Equal(85.0, p.CR_Ratio, 6);

            // A target ratio below the current 85 % adds operators to the hook/tapping/clip group
            // until one operator less would pass the target.
            MhHelper.reCalculateResultForm(parts, Plant(), 80);
            Assert.Equal(3, p.WireAssy_Mod);
            Assert.Equal(7, p.OG_Mod);
            Assert.Equal(5.1 / 7 * 100, p.CR_Ratio, 6);
        }

        [Fact]
        public void AHighTargetTakesOperatorsAwayInTheFixedOrderDownToTheRoundedUpNeed()
        {
            // Three groups needing 1.06 operators each get 2 each (6 for a need of 3.18).
            var p = Part("A-1-01", 100);
            p.Plan_D = 960;
            p.Subtime = 31.8;
            p.WireAfter1 = 31.8;
            p.WireCircuit = 31.8;
            var parts = new List<MH_Result_Part> { p };
            MhHelper.reCalculateResultForm(parts, Plant());
            Assert.Equal(6, p.OG_Mod);

            // The circuit group gives up operators first; it stops at 4 = ceiling(3.18).
            MhHelper.reCalculateResultForm(parts, Plant(), 110);
            Assert.Equal(2, p.Subtime_Mod);
            Assert.Equal(2, p.WireAfter1_Mod);
            Assert.Equal(0, p.WireCircuit_Mod);
            Assert.Equal(4, p.OG_Mod);
            Assert.Equal(3.18 / 4 * 100, p.CR_Ratio, 6);
        }

        [Fact]
        public void LibraryFormulasCalculateWithPrecedenceAndConditions()
        {
            Assert.Equal(14, MhHelper.FomulaCalculateStr("2+3*4"));
            Assert.Equal(20, MhHelper.FomulaCalculateStr("(2+3)*4"));
            Assert.Equal(2.5, MhHelper.FomulaCalculateStr(" 10/4 "));
            Assert.Equal(2, MhHelper.FomulaCalculateStr("5-2-1"));

            Assert.Equal(7, MhHelper.FomulaCalculateStr("3>2 ? 7 : 9"));
            Assert.Equal(9, MhHelper.FomulaCalculateStr("3<2 ? 7 : 9"));
            Assert.Equal(7, MhHelper.FomulaCalculateStr("3≥3 ? 7 : 9"));
            Assert.Equal(9, MhHelper.FomulaCalculateStr("4≠4 ? 7 : 9"));
            Assert.Equal(9, MhHelper.FomulaCalculateStr("(3>2).AND.(1>5) ? 7 : 9"));
            Assert.Equal(7, MhHelper.FomulaCalculateStr("(3>2).OR.(1>5) ? 7 : 9"));
            // Without ':' the false branch is 0; unbalanced parentheses calculate to 0.
            Assert.Equal(0, MhHelper.FomulaCalculateStr("1>5 ? 7"));
            Assert.Equal(0, MhHelper.FomulaCalculateStr("(2+3"));
        }
    }
}

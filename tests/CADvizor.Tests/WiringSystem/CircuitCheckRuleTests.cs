using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using WiringSystem.Presentor.Gui;
using Xunit;

namespace CADvizor.Tests.WiringSystem
{
    // Circuit-check (continuity tester) data: the steps of CircuitCheckDataGenForm that
    // turn the tooling list into test patterns: pin notations expanded, fool-proof circuits made
    // as pin pairs on the jig, and test points (IO) numbered once per jig pin.
    public class CircuitCheckRuleTests
    {
        private static readonly CircuitCheckDataGenForm Form = NewForm();

        private static CircuitCheckDataGenForm NewForm()
        {
            // The steps use nothing of the open design, so the window is taken without one.
            var form = (CircuitCheckDataGenForm)FormatterServices.GetUninitializedObject(typeof(CircuitCheckDataGenForm));
            GC.SuppressFinalize(form);
            return form;
        }

        private static object Call(string name, params object[] args)
        {
            return typeof(CircuitCheckDataGenForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args);
        }

        [Fact]
        public void PinNotationsExpandToSinglePins()
        {
            Assert.Equal(new[] { "1", "2", "3", "5" }, (List<string>)Call("getPinList", "1-3,5"));
            Assert.Equal(new[] { "7" }, (List<string>)Call("getPinList", "7"));
            Assert.Throws<TargetInvocationException>(() => Call("getPinList", "A-3"));
        }

        [Fact]
        public void FoolProofCircuitsArePinPairsNumberedOnFromTheLastPin()
        {
            var args = new object[] { "RET", "7", "LOC", 2, 3, 10 };
            var rows = (List<ConnectorTab>)Call("addFProof", args);
            Assert.Equal(new[] { "RET-7", "RET-7", "RET-7-1", "RET-7-1" }, rows.Select(r => r.Circuit).ToArray());
            Assert.Equal(new[] { "10", "11", "12", "13" }, rows.Select(r => r.Pin).ToArray());
            Assert.All(rows, r => Assert.Equal("3", r.Hole));
            Assert.All(rows, r => Assert.Equal("7*", r.Verify));
            Assert.All(rows, r => Assert.Equal("LOC F/P", r.Image));
            Assert.Equal(14, args[5]);

            // The circuit tab gets one F/PROOF circuit per pair, under the same names.
            var circuits = (List<CircuitTab>)Call("addCircuit", "RET", "7", 2);
            Assert.Equal(new[] { "RET-7", "RET-7-1" }, circuits.Select(c => c.Circuit).ToArray());
            Assert.All(circuits, c => Assert.Equal("F/PROOF", c.SQColor));

            // Blocks are not verified.
            var block = (List<ConnectorTab>)Call("addFProof", "BLK", "7", "LOC", 1, 3, 20);
            Assert.All(block, r => Assert.Equal("BLOCK", r.Option));
            Assert.All(block, r => Assert.Equal("", r.Verify));
        }

        [Fact]
        public void EachJigPinIsOneTestPoint()
        {
            var rows = new List<ConnectorTab>
            {
                new ConnectorTab { Connector = "1", Pin = "1" },
                new ConnectorTab { Connector = "1", Pin = "2" },
                new ConnectorTab { Connector = "1", Pin = "1" },
                new ConnectorTab { Connector = "2", Pin = "1" },
            };
            Call("ReIOnum", rows);
            Assert.Equal(new[] { "1", "2", "1", "3" }, rows.Select(r => r.IO).ToArray());
            Assert.Equal(3, Call("getLastIONo", rows));

            // Fool-proof and renamed jigs don't count as jig numbers.
            rows.Add(new ConnectorTab { Connector = "old_9", Pin = "1" });
            rows.Add(new ConnectorTab { Connector = "RET-7", Pin = "1" });
            Assert.Equal(2, Call("getLastJigNo", rows));
        }

        [Fact]
        public void ToolingLocationsMatchTheirConnectorVariants()
        {
            foreach (var name in new[] { "ABC", "ABC[X]", "ABCB", "ABCF" })
                Assert.True((bool)Call("isSameLocName", name, "ABC"), name);
            foreach (var name in new[] { "ABCG", "AB", "XABC" })
                Assert.False((bool)Call("isSameLocName", name, "ABC"), name);
        }
    }
}

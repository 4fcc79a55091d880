using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using Xunit;

namespace CADvizor.Tests.CircuitDesign
{
    // The form of ExistSameName that also names the holder's type (used by the text dialog):
    // wires and connectors may not share a name, and the answer says which type holds it.
    public class NameClashAcrossTypesTests
    {
        [Fact]
        public void AWireNamedLikeAPlugIsRefusedAndThePlugIsNamed()
        {
            var design = new SmallProject().AddDesign("d1");
            var names = ObjectCreationManager.DefaultManager("db");
            names.CreationInfos[EntityType.Plug].AddItem("X1", new NameLinkInfo("p1") { DesignId = "d1" });

            EntityType holder;
            Assert.Equal(DupType.NotModify, BoolQueries.ExistSameName(design, "w1", EntityType.Wire, "X1", out holder, names));
            Assert.Equal(EntityType.Plug, holder);

            Assert.Equal(DupType.Empty, BoolQueries.ExistSameName(design, "w1", EntityType.Wire, "X2", out holder, names));
            Assert.Equal(EntityType.None, holder);
        }
    }
}

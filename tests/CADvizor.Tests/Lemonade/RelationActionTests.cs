/*
 * Drives the relation actions through a GuiLabs.Undo ActionManager against a RelationContainer,
 * checking the container's OneToOneRelations map after each record, undo and redo. Recording an
 * action applies it at once, so each assertion sees the state right after that step. The
 * transaction test groups two actions into one undo step. The copy test checks that a copied
 * container holds its own relation objects.
 */
using GuiLabs.Undo;
using Lemonade.Core;
using Lemonade.Core.Action;
using Xunit;

namespace CADvizor.Tests.Lemonade
{
    // The relation actions that the wiring editor records in its undo history.
    public class RelationActionTests
    {
        [Fact]
        public void CreateAndDeleteUndoAndRedoThroughTheHistory()
        {
            var container = new RelationContainer();
            var history = new ActionManager();
            var first = new OneToOneRelation("wire1", "harnessA");

            // Assert.Same rather than Equal requires the container to keep the very instance
            // passed in, which lets the later undo checks compare identity.
            history.RecordAction(new CreateOneToOneRelation(container, first));
            Assert.Same(first, container.OneToOneRelations["wire1"]);

            history.RecordAction(new DeleteOneToOneRelation(container, "wire1"));
            Assert.False(container.OneToOneRelations.ContainsKey("wire1"));

            // Undo walks back in reverse order: the first undo reverses the delete and the second
            // reverses the create, leaving the key absent. Redo then reapplies the create with the
            // same instance.
            history.Undo();
            Assert.Same(first, container.OneToOneRelations["wire1"]);
            history.Undo();
            Assert.False(container.OneToOneRelations.ContainsKey("wire1"));
            history.Redo();
            Assert.Same(first, container.OneToOneRelations["wire1"]);
        }

        [Fact]
        public void CreateOverAnExistingRelationRestoresItOnUndo()
        {
            var container = new RelationContainer();
            var old = new OneToOneRelation("wire1", "harnessA");
            container.AddOneToOneRelation(old);
            var history = new ActionManager();

            // Both actions recorded inside the transaction form one history entry, so a single
            // undo reverses both and CanUndo is false afterwards.
            using (Transaction.Create(history))
            {
                // The relation from ChangeParentId keeps the key wire1, so this create lands on
                // the slot old already holds. Undo must put old back, not just remove the key.
                history.RecordAction(new CreateOneToOneRelation(container, old.ChangeParentId("harnessB")));
                // The test expects deleting an absent key to pass without throwing inside the
                // transaction.
                history.RecordAction(new DeleteOneToOneRelation(container, "missing"));
            }
            Assert.Equal("harnessB", container.OneToOneRelations["wire1"].ParentRelationId);

            history.Undo();
            Assert.Same(old, container.OneToOneRelations["wire1"]);
            Assert.False(history.CanUndo);
        }

        [Fact]
        public void CopyIsDeep()
        {
            var container = new RelationContainer();
            var rel = new OneToOneRelation("wire1", "harnessA");
            // Adding t1 twice leaves one entry, as the expected arrays show.
            rel.AddAnnotation("t1");
            rel.AddAnnotation("t1");
            container.AddOneToOneRelation(rel);

            // Only the copy's annotation list is changed after copying. The original keeping just
            // t1 shows that Copy duplicates the relations and their lists, not only the map.
            var copy = container.Copy();
            copy.OneToOneRelations["wire1"].AddAnnotation("t2");
            Assert.Equal(new[] { "t1" }, container.OneToOneRelations["wire1"].AnnotationTextIds);
            Assert.Equal(new[] { "t1", "t2" }, copy.OneToOneRelations["wire1"].AnnotationTextIds);
        }
    }
}

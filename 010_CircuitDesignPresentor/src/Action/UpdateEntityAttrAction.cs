/*
 * Undoable swap of an EntityPack's whole attribute dictionary. The constructor captures the
 * current dictionary reference, executing assigns the new one, and undoing assigns the captured
 * one back.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Entity;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Action
{
    public class UpdateEntityAttrAction : AbstractAction
    {
        private readonly EntityPack _ep;
        private readonly Dictionary<string, AttributeEntity> _oldAttrs;
        private readonly Dictionary<string, AttributeEntity> _uptAttrs;

        public UpdateEntityAttrAction(EntityPack ep, Dictionary<string, AttributeEntity> attrs)
        {
            _ep = ep;

            // The previous dictionary is captured when the action is built, not when it is
            // executed.
            _oldAttrs = ep.Attributes;
            _uptAttrs = attrs;
        }

        protected override void ExecuteCore()
        {
            _ep.Attributes = _uptAttrs;
        }

        protected override void UnExecuteCore()
        {
            _ep.Attributes = _oldAttrs;
        }
    }
}

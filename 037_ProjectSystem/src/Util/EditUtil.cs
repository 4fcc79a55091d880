/*
 * Decides whether edit and delete commands apply to the current selection or a project-tree node,
 * and runs the add-subpart command. The checks read the active design's selection, the app's
 * authorization names and project state.
 */
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System;

using ZenbeNex;

using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;

using CircuitDesignCommands.DrawingCommand.MFG;

using CircuitDesignPresentor;
using CircuitDesignPresentor.Gui.MFG.Component;
using CircuitDesignPresentor.Create.MFG;
using CircuitDesignPresentor.CompositeAction;

using CommPackage;

namespace ProjectSystem.Util
{
    public static class EditUtil
    {
        /// <summary>
        /// True only for a non-null design whose selection holds exactly one figure that resolves,
        /// by UniqueName, to an EntityPack.
        /// </summary>
        public static bool CanAddAdditionalProperties( ICircuitDesign ad )
        {
            if ( ad == null )
                return false;

            List<IFigure> figs = ad.Presentor.SelectionService.SelectionFigures.Select( d => d.Value ).ToList();

            if ( figs.Count != 1 )
                return false;

            EntityPack entityPack = ad.CDocument.EntityMgr.Find<EntityPack>( figs[0].UniqueName );

            if ( entityPack == null )
                return false;

            return true;
        }

        /// <summary>
        /// Does nothing unless exactly one figure is selected. In the manufacturing module the work
        /// goes to CreateSubMaterialCommand. Otherwise a dialog asks for the part, and a cancelled
        /// dialog or a null operation result ends without changes. On success the part is created
        /// under the selected figure and the whole view is redrawn.
        /// </summary>
        public static void AddSubPart( ICircuitDesign ad )
        {
            List<IFigure> figs = ad.Presentor.SelectionService.SelectionFigures.Select( d => d.Value ).ToList();

            if ( figs.Count != 1 )
                return;

            // MFG
            if ( AccessConfigService.AccessConfiguration.ActiveModule == Apps.ManufacturingApp.ToString() )
            {
                if ( ad == null )
                    return;

                var cmd = new CreateSubMaterialCommand( ad );
                cmd.AddSubPart( ad );
            }
            // LOGIC
            else
            {
                FrmAddObject frm = new FrmAddObject( ad, null, CircuitDesignPackage.AssignParentType.ParentUniqueNameFrom );
                frm.Text = ad.Project.App.Localizer.GetCaption( LocalizationPackage.MenuStrings.AddSubpart );

                if ( frm.ShowDialog() != DialogResult.OK ) return;

                IEntityOperationInfoCreator etcPartCreator = new EtcPartCreator( ad, new List<string>() { figs[0].UniqueName }, frm.Pai );

                EntityOperationInfo operationInfo = etcPartCreator.Operate();

                if ( operationInfo == null ) return;

                CircuitComponentCreation command = new CircuitComponentCreation( ad, operationInfo );

                command.Execute();

                ad.Presentor.View.RenderAll( true );
            }
        }

        /// <summary>
        /// Level 2 nodes are diagrams and level 0 nodes are projects; any other level, such as 1,
        /// gives false.
        /// </summary>
        public static bool CanDeleteTreeNode( IApp app, string id, int nodeLevel )
        {
            if ( app == null || String.IsNullOrEmpty( id ) )
                return false;

            // node가 디자인이면
            if ( nodeLevel == 2 )
            {
                return CanDeleteDiagram( app, id );
            }
            else if ( nodeLevel == 0 )
            {
                return CanDeleteProject( app, id );
            }

            return false;
        }

        /// <summary>
        /// Needs the Edit Drawing right, and returns false while the app's ContainsDiagram reports
        /// the id.
        /// </summary>
        public static bool CanDeleteDiagram( IApp app, string id )
        {
            if ( !app.AuthMgr.EnabledByAuth( "Edit Drawing" ) )
                return false;

            if ( app.ContainsDiagram( id ) )
                return false;

            return true;
        }

        /// <summary>
        /// Needs the Edit Project right and a project in the tree whose EmptyLiveDesign is true; an
        /// id not found in the tree gives false.
        /// </summary>
        public static bool CanDeleteProject( IApp app, string id )
        {
            if ( !app.AuthMgr.EnabledByAuth( "Edit Project" ) )
                return false;

            IProject project = app.ProjectTree.FindProject( id );

            if ( project != null )
            {
                if ( project.EmptyLiveDesign )
                    return true;
            }

            return false;
        }
    }
}

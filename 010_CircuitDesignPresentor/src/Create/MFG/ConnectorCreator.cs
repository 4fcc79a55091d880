/*
 * Builds a connector part for an existing schematic owner. Operate delegates to Do, which looks up
 * the schematic named by the addition info's OwnerId. It then passes the design, the addition info
 * and the cavity list to CreationHelper.CreateConnector.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using GuiLabs.Undo;
using CircuitDesignPresentor.CompositeAction;

namespace CircuitDesignPresentor.Create.MFG {
  public class ConnectorCreator : IOperation {
    private ICircuitDesign _design;
    private PartAdditionInfo _pai;
    private List<PartAdditionInfo> _slotPais;
    private List<PartAdditionInfo> _cavPais;
    public ConnectorCreator(ICircuitDesign design,
                             PartAdditionInfo pai,
                             List<PartAdditionInfo> slotPais,
                             List<PartAdditionInfo> cavPais) {
      _design = design;
      _pai = pai;
      _slotPais = slotPais;
      _cavPais = cavPais;
    }

    public EntityOperationInfo Operate() {
      var info = Do();
      return info;
    }


    private EntityOperationInfo Do() {
      var schmId = _pai.OwnerId;
      var schm = FindQueries.Schm(_design, schmId);
      // When the owner schematic is not found, Operate returns null rather than an operation info.
      if (schm == null) return null;
      var info = CreationHelper.CreateConnector(_design, _pai, _cavPais, schm);
      return info;
    }

  }
}

/*
 * Enums for the kinds of circuit and for the groups that design rule check results are sorted
 * into.
 */
namespace CircuitDesignPresentor.DesignRuleCheck
{
    public enum CircuitType { MainCircuit, BranchCircuit }

    public enum DrcResultType { Connectivity, Consistency, Custom, Naming }
}

namespace WiringSystem.Presentor.OptionBom_CostTeam
{
}

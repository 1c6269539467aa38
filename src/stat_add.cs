/// <summary>
/// The stat that a power-up adds to, as in EquipDataTable.
/// </summary>
public enum stat_add {
	hp,
	def,
	spd
}

/// <summary>
/// One member per data table.
/// </summary>
public enum ConfigDataType
{
	HeroBase,
	Magic,
	Element,
	SkillBase,
}

/// <summary>
/// Points the ConfigDataBase of HeroBaseConfigItem records at its exported data file.
/// </summary>
public class HeroBaseConfig : ConfigDataBase<HeroBaseConfigItem> {
	public HeroBaseConfig()
	{
		_fileName = "export_xml/hero_base_config.bytes";
	}
}

/// <summary>
/// Table of SkillBaseConfigItem rows loaded from the exported skill base file.
/// </summary>
public class SkillBaseConfig : ConfigDataBase<SkillBaseConfigItem> {
	public SkillBaseConfig()
	{
		_fileName = "export_xml/skill_base_config.bytes";
	}
}

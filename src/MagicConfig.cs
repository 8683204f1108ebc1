/// <summary>
/// Table of MagicConfigItem rows loaded from the exported magic file.
/// </summary>
public class MagicConfig : ConfigDataBase<MagicConfigItem> {
	public MagicConfig()
	{
		_fileName = "export_xml/magic.bytes";
	}
}

/// <summary>
/// Points the ConfigDataBase of ElementConfigItem records at its exported data file.
/// </summary>
public class ElementConfig : ConfigDataBase<ElementConfigItem> {
	public ElementConfig()
	{
		_fileName = "export_xml/element_config.bytes";
	}
}

using System.Text;

/// <summary>
/// Joins strings through one reused builder.
/// </summary>
public class BetterString
{
	private static StringBuilder _builder = new StringBuilder();

	public static string Builder(params string[] args)
	{
		_builder.Length = 0;
		for (int i = 0; i < args.Length; i++)
		{
			_builder.Append(args[i]);
		}
		return _builder.ToString();
	}
}

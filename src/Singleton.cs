namespace Utils
{
	/// <summary>
	/// One shared instance, made on first use. The constructor stays public: the Lua constructors
	/// call new.
	/// </summary>
	public class Singleton<T> where T : class, new()
	{
		private static T _instance;

		public static T getInstance()
		{
			if (_instance == null)
			{
				_instance = new T();
			}
			return _instance;
		}

		/// <summary>
		/// Drops the shared instance, so the next getInstance makes a fresh one.
		/// </summary>
		public void DestroyInstance()
		{
			_instance = null;
		}
	}
}

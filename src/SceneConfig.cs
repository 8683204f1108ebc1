namespace Scene
{
	/// <summary>
	/// What one scene needs: its name and the prefab it is built from.
	/// </summary>
	public struct SceneConfig
	{
		public string name;
		public string prefabPath;
	}
}

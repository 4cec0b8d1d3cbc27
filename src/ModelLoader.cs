using UnityEngine;

public static class ModelLoader
{
	/// <summary>
	/// The model prefab of an avatar id ("model_skin_variation"), from Resources/Characters by
	/// model name; null for no id (nobody logged in yet).
	/// </summary>
	public static GameObject Load(string id)
	{
		if (string.IsNullOrEmpty(id))
			return null;
		string modelName = id.Split(Constants.SEPARATOR)[0];
		Logger.Log("[ModelLoader] " + id + " -> " + modelName);
		return Resources.Load<GameObject>("Characters/" + modelName);
	}
}

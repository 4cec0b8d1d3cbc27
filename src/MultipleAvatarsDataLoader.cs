using System;
using System.Collections.Generic;

/// <summary>
/// Reloads several avatars one after another, then calls back with the same list.
/// </summary>
public class MultipleAvatarsDataLoader
{
	public void ReloadAllAvatars(List<AvatarData> avatars, Action<List<AvatarData>> callback)
	{
		ReloadFrom(0, avatars, callback);
	}

	private void ReloadFrom(int index, List<AvatarData> avatars, Action<List<AvatarData>> callback)
	{
		if (index >= avatars.Count)
		{
			callback?.Invoke(avatars);
			return;
		}

		AvatarData avatar = avatars[index];
		Action<AvatarData> onReloaded = null;
		onReloaded = reloaded =>
		{
			avatar.OnReloaded -= onReloaded;
			ReloadFrom(index + 1, avatars, callback);
		};
		avatar.OnReloaded += onReloaded;
		avatar.Reload();
	}
}

using System.Collections;
using UnityEngine;

/// <summary>The PVE event's banner: the image at the event's banner URL, downloaded once it is known.</summary>
public class SinglePlayerPVEAdsSlidePanel : MonoBehaviour
{
	/// <summary>The banner image's bytes, once downloaded.</summary>
	public static byte[] bannerImage;

	public static void DownloadImage()
	{
		SinglePlayerPVEAdsSlidePanel host = new GameObject("[SinglePlayerPVEAdsSlidePanel]").AddComponent<SinglePlayerPVEAdsSlidePanel>();
		host.StartCoroutine(host._Download(SinglePlayerPVEController.getInstance().bannerURL));
	}

	private IEnumerator _Download(string url)
	{
		WWW www = new WWW(url);
		yield return www;
		if (www.error == null)
		{
			bannerImage = www.bytes;
		}
		Destroy(gameObject);
	}
}

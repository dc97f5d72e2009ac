using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loads players' avatars from their web addresses into Images. Each address is downloaded once
/// a session; an Image reused for another player meanwhile keeps the avatar asked for last.
/// </summary>
public static class DynamicAvatarLoader
{
    private static readonly Dictionary<string, Sprite> m_avatars = new Dictionary<string, Sprite>();
    private static readonly Dictionary<Image, string> m_requestedAvatars = new Dictionary<Image, string>();
    private static HttpClient m_client;

    /// <summary>
    /// The download runs as a coroutine of host; an empty or invalid address leaves the Image as
    /// it is.
    /// </summary>
    public static void LoadPlayerAvatar(MonoBehaviour host, string avatarUrl, Image target)
    {
        Uri uri;
        if (target == null || string.IsNullOrEmpty(avatarUrl) || !Uri.TryCreate(avatarUrl, UriKind.Absolute, out uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
        {
            return;
        }

        m_requestedAvatars[target] = avatarUrl;

        Sprite avatar;
        if (m_avatars.TryGetValue(avatarUrl, out avatar))
        {
            target.sprite = avatar;
            return;
        }

        host.StartCoroutine(DownloadAvatar(uri, target));
    }

    private static IEnumerator DownloadAvatar(Uri uri, Image target)
    {
        if (m_client == null)
        {
            m_client = new HttpClient();
        }

        Task<byte[]> download = m_client.GetByteArrayAsync(uri);
        while (!download.IsCompleted)
        {
            yield return null;
        }

        if (download.IsFaulted || download.IsCanceled)
        {
            Debug.LogWarning("Avatar could not be downloaded: " + uri);
            yield break;
        }

        Texture2D texture = new Texture2D(2, 2);
        if (!texture.LoadImage(download.Result))
        {
            Debug.LogWarning("Avatar is not an image: " + uri);
            yield break;
        }

        string avatarUrl = uri.OriginalString;
        Sprite avatar = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        m_avatars[avatarUrl] = avatar;

        string requestedUrl;
        if (target != null && m_requestedAvatars.TryGetValue(target, out requestedUrl) && requestedUrl == avatarUrl)
        {
            target.sprite = avatar;
        }
    }
}

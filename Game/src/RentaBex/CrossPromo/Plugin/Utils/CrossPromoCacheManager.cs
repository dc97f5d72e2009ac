using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using RentaBex.CrossPromo.Plugin.Domain;
using RentaBex.CrossPromo.Plugin.Manager;
using UnityEngine;
using UnityEngine.UI;

namespace RentaBex.CrossPromo.Plugin.Utils
{
    /// <summary>
    /// Keeps the promoted games' images on disk, so each is downloaded once.
    /// </summary>
    public static class CrossPromoCacheManager
    {
        private const string CACHE_FOLDER = "CrossPromoCache";

        /// <summary>
        /// Shows the product's banner in image, from the cache or else downloaded through the
        /// cross-promotion service and cached; onLoaded runs once it shows. Without a banner, or
        /// when it cannot be had, the image stays as it is.
        /// </summary>
        public static IEnumerator LoadBannerImage(Product product, RawImage image, Action onLoaded)
        {
            if (product == null || string.IsNullOrEmpty(product.bannerUrl))
            {
                yield break;
            }

            string path = Path.Combine(Application.persistentDataPath, CACHE_FOLDER, GetCacheFileName(product.bannerUrl));
            byte[] data = null;

            if (File.Exists(path))
            {
                data = File.ReadAllBytes(path);
            }
            else
            {
                bool answered = false;
                CrossPromoManager.Instance.RestAPI.GetData(product.bannerUrl,
                    (bytes) =>
                    {
                        data = bytes;
                        answered = true;
                    },
                    (error) =>
                    {
                        Debug.LogWarning("Banner not downloaded: " + error);
                        answered = true;
                    });

                while (!answered)
                {
                    yield return null;
                }

                if (data == null)
                {
                    yield break;
                }

                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, data);
            }

            Texture2D texture = new Texture2D(2, 2);
            if (!texture.LoadImage(data))
            {
                Debug.LogWarning("Banner is not an image: " + product.bannerUrl);
                yield break;
            }

            // The banner may have been destroyed meanwhile.
            if (image == null)
            {
                yield break;
            }

            image.texture = texture;
            image.gameObject.SetActive(true);
            if (onLoaded != null)
            {
                onLoaded();
            }
        }

        private static string GetCacheFileName(string url)
        {
            using (SHA1 sha1 = SHA1.Create())
            {
                byte[] hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(url));
                return BitConverter.ToString(hash).Replace("-", string.Empty);
            }
        }
    }
}

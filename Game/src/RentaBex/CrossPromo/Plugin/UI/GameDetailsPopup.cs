/*
 * Show fills the popup from a Product. It stores the product and its analytics data, writes the
 * name and description into whichever text slots are set, and rebuilds the awards list. It then
 * passes itself to every Container below it before activating the object, so Product and
 * amplitudeData are already set when each Container's Init runs.
 */
using System;
using RentaBex.CrossPromo.Plugin.Domain;
using UnityEngine;
using UnityEngine.UI;

namespace RentaBex.CrossPromo.Plugin.UI
{
    /// <summary>
    /// Popup presenting one promoted game: its name, description and awards.
    /// </summary>
    public class GameDetailsPopup : MonoBehaviour
    {
        [Serializable]
        public class UI
        {
            public Text Title;
            public Text Description;
            public Transform AwardsParent;
            public AwardContainer AwardPrefab;
        }

        public UI ui = new UI();

        /// <summary>
        /// Where the popup was opened from and for which game, for analytics.
        /// </summary>
        public ApmlitudeCrosspromoData amplitudeData;

        public Product Product { get; private set; }

        public void Show(Product product, string origin)
        {
            Product = product;
            // product must not be null; the category is recorded as its enum member name.
            amplitudeData = new ApmlitudeCrosspromoData(origin, product.name, product.category.ToString());

            if (ui.Title != null)
            {
                ui.Title.text = product.name;
            }
            if (ui.Description != null)
            {
                ui.Description.text = product.description;
            }

            // Awards are rebuilt only when both slots are set; otherwise the existing children
            // stay.
            if (ui.AwardsParent != null && ui.AwardPrefab != null)
            {
                // Removes awards left by an earlier Show so they don't pile up; Destroy takes
                // effect at frame end.
                foreach (Transform award in ui.AwardsParent)
                {
                    Destroy(award.gameObject);
                }
                if (product.awards != null)
                {
                    foreach (Award award in product.awards)
                    {
                        Transform awardContainer = Instantiate(ui.AwardPrefab.gameObject).transform;
                        awardContainer.SetParent(ui.AwardsParent, false);
                        awardContainer.GetComponent<AwardContainer>().Init(award);
                    }
                }
            }

            // true also reaches inactive children, as this object may still be inactive here.
            foreach (Container container in GetComponentsInChildren<Container>(true))
            {
                container.Init(this);
            }

            gameObject.SetActive(true);
        }
    }
}

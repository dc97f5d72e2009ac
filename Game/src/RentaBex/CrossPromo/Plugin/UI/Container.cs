/*
 * Abstract base for containers shown inside the game details popup, grouping a rect transform, a
 * loading indicator and a layout element for Inspector setup. Init stores the popup for subclasses
 * to use; Zoom does nothing here and is left for subclasses to override.
 */
using RentaBex.CrossPromo.Plugin.Domain;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using RentaBex.CrossPromo.Plugin.Utils;
using UnityEngine.Events;
using RentaBex.CrossPromo.Plugin.Manager;

namespace RentaBex.CrossPromo.Plugin.UI
{
	public abstract class Container : UIBehaviour 
	{
        [Serializable]
        public class UIContainer
        {
            public RectTransform RectTransform;
            public Transform Loading;
            public LayoutElement Layout;
        }
        public UIContainer uiContainer;

        /// <summary>
        /// Stays null until Init is called.
        /// </summary>
        protected GameDetailsPopup _popup;

        public virtual void Zoom(bool zoomed)
        {

        }
        
        public virtual void Init(GameDetailsPopup popup)
        {
            _popup = popup;
        }
	}
}

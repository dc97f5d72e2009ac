/*
 * Builds the rulebooks panel by hand and adds components to the loaded prefabs that the controller
 * instantiates. It then checks the listed books, opening one book's topics, going back, and
 * rebuilding the list after a switch to French.
 */
using System.Linq;
using Common;
using Localization;
using Rulebooks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Menus
{
    public class RulebooksTests : MenuFixture
    {
        private static GameObject Prefab(string name)
        {
            return Resources.Load<GameObject>("Prefabs/" + name);
        }

        /// <summary>
        /// Reads the label of each direct child of the parent, in sibling order, from the first
        /// Text found under it.
        /// </summary>
        private static string[] Labels(Transform parent)
        {
            return parent.Cast<Transform>().Select(button => button.GetComponentInChildren<Text>().text).ToArray();
        }

        [Fact]
        public void TheFourBooksAreListedWithTheirTopicsAndRebuiltInTheChosenLanguage()
        {
            // The loaded prefabs get the Button, Text, CanvasGroup, ScrollRect and CanvasRenderer
            // components that the instantiated copies need for the clicks and labels checked
            // below.
            foreach (string button in new[] { "MainTopicButton", "TopicButton" })
            {
                Prefab(button).AddComponent<Button>();
                Node(Prefab(button).transform, "Label").gameObject.AddComponent<Text>();
            }
            Prefab("MainTopicPanel").AddComponent<CanvasGroup>();
            Prefab("MainTopicPanel").AddComponent<ScrollRect>();
            Node(Node(Node(Prefab("MainTopicPanel").transform, "SubTopicsScrollRect"), "Viewport"), "Content");
            Prefab("TopicBackButton").AddComponent<Button>();
            Prefab("TopicBackButton").AddComponent<CanvasRenderer>();

            Transform panel = Node(new GameObject("Canvas").transform, "RulebooksPanel");
            Transform content = Node(panel, "Content");
            Transform books = Node(content, "RulebooksGroup");
            books.gameObject.AddComponent<CanvasGroup>();
            Transform subPanel = Node(content, "MainSubPanel");
            Node(subPanel, "SubPanel");
            GameObject controllerObject = new GameObject("RulebooksController");
            // The object is made inactive before the controller is added, so Unity holds back the
            // controller's Awake and OnEnable until m_rulebooksPanel is assigned and the object is
            // activated.
            controllerObject.SetActive(false);
            RulebooksController controller = controllerObject.AddComponent<RulebooksController>();
            controller.m_rulebooksPanel = panel;
            controllerObject.SetActive(true);
            Frames(Host.FRAME);

            Assert.Equal(new[] { "Base Game", "The Glyphs", "Crossroads and Dead Ends", "The Door to the Oniverse" }, Labels(books));

            // Child 2 is "Crossroads and Dead Ends". Opening it is expected to hide the book list
            // and add a sub panel named after the book.
            Click(books.GetChild(2));
            Frames(0.6f);
            Assert.False(books.gameObject.activeSelf);
            string[] topics = Labels(subPanel.Find("Crossroads and Dead Ends/SubTopicsScrollRect/Viewport/Content"));
            Assert.Equal(RulebooksManager.Instance.Rulebooks[2].Topics.Select(topic => topic.Title), topics);
            Assert.Equal("Components", topics[0]);

            // Going back is expected to show the list again and remove that sub panel.
            Click(content.Find("BackTopic"));
            Frames(0.6f);
            Assert.True(books.gameObject.activeSelf);
            Assert.Null(subPanel.Find("Crossroads and Dead Ends"));

            // The language change runs in this order: the stored preference, the localization, the
            // books' texts, then the controller's rebuild of the list.
            UserPreferences.SetLanguage(LanguagePref.French);
            LocalizationManager.Instance.SetLanguage();
            RulebooksManager.Instance.UpdateBooksLanguage();
            controller.ReplaceMainTopicOnLanguageChanged();
            Assert.Equal(new[] { "Jeu de base", "Les Glyphes", "Carrefours et Impasses", "La Porte de l'Onivers" }, Labels(books));

            Click(books.GetChild(0));
            Frames(0.6f);
            Assert.Equal("Aperçu", Labels(subPanel.Find("Jeu de base/SubTopicsScrollRect/Viewport/Content"))[0]);
        }
    }
}

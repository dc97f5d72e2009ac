/*
 * Builds the rulebook UI by instantiating prefabs looked up by name, parenting them under a given
 * transform and filling their names, texts and click listeners from rulebook and topic data. A
 * rulebook yields a button, and its topics yield a main topic panel with one button per topic. A
 * chosen topic yields a panel whose vertical layout holds, for each section, an optional subtitle
 * followed by a text, image or prefab block. The spawner keeps no state: click actions come from
 * the caller, and ReplaceTopicPanelContent refills an existing topic panel instead of creating
 * one.
 */
using UnityEngine;
using Rulebooks.Logic;
using UnityEngine.UI;
using System;
using System.Collections.Generic;


namespace Rulebooks 
{
    public static class RulebookElementSpawner
    {
        /// <summary>
        /// Passing false to SetParent keeps the prefab's own local layout values instead of
        /// preserving its world placement.
        /// </summary>
        public static Transform CreateMainTopicPanel(Transform parent, Logic.Rulebook rulebook)
        {
            var mainTopicPanel = UnityEngine.Object.Instantiate(ResourceManagement.ResourcesManager.Instance.GetPrefabByName("MainTopicPanel")).transform;
            mainTopicPanel.SetParent(parent, false);
            mainTopicPanel.name = rulebook.Name;
            return mainTopicPanel;
        }

        /// <summary>
        /// topicIndex must lie within topics. The title goes into the first child's Text, and every
        /// section goes into the first VerticalLayoutGroup found below the panel. Setting the
        /// scroll position to 1 puts the view at its top.
        /// </summary>
        public static Transform CreateTopicPanel(Transform parent, List<Topic> topics, int topicIndex)
        {
            var topicPanel = UnityEngine.Object.Instantiate(ResourceManagement.ResourcesManager.Instance.GetPrefabByName("TopicPanel")).transform;
            topicPanel.SetParent(parent, false);
            topicPanel.name = topics[topicIndex].Title;
            topicPanel.GetChild(0).GetComponent<Text>().text = topics[topicIndex].Title;
            foreach (var subTopic in topics[topicIndex].SubTopics)
            {
                // The subtitle is created before its section, so in the vertical layout it sits
                // directly above it.
                if (subTopic.HasTitle())
                {
                    CreateTopicSubtitle(topicPanel.GetComponentInChildren<VerticalLayoutGroup>().transform, subTopic);
                }
                CreateTopicSection(topicPanel.GetComponentInChildren<VerticalLayoutGroup>().transform, subTopic);
            }
            topicPanel.GetComponentInChildren<ScrollRect>().verticalNormalizedPosition = 1;
            return topicPanel;
        }

        /// <summary>
        /// Same result as CreateTopicPanel, but the panel, its buttons and its scroll view are kept
        /// and only the title and sections change. Destroy is deferred to the end of the frame, so
        /// the old sections still exist while the new ones are appended after them.
        /// </summary>
        public static Transform ReplaceTopicPanelContent(Transform panel, List<Topic> topics, int topicIndex)
        {
            panel.name = topics[topicIndex].Title;
            panel.GetChild(0).GetComponent<Text>().text = topics[topicIndex].Title;
            foreach (Transform child in panel.GetComponentInChildren<VerticalLayoutGroup>().transform)
            {
                UnityEngine.Object.Destroy(child.gameObject);
            }
            foreach (var subTopic in topics[topicIndex].SubTopics)
            {
                if (subTopic.HasTitle())
                {
                    CreateTopicSubtitle(panel.GetComponentInChildren<VerticalLayoutGroup>().transform, subTopic);
                }
                CreateTopicSection(panel.GetComponentInChildren<VerticalLayoutGroup>().transform, subTopic);
            }
            panel.GetComponentInChildren<ScrollRect>().verticalNormalizedPosition = 1;
            return panel;
        }

        /// <summary>
        /// Sibling index 2 fixes where the button falls among its parent's children. Alpha starts
        /// at 0 so that a caller can fade the button in.
        /// </summary>
        public static Transform CreateBackButton(Transform parent, Action onBackClicked)
        {
            var backButton = UnityEngine.Object.Instantiate(ResourceManagement.ResourcesManager.Instance.GetPrefabByName("TopicBackButton")).transform;
            backButton.SetParent(parent, false);
            backButton.SetSiblingIndex(2);
            backButton.name = "BackTopic";
            var button = backButton.GetComponent<Button>();
            button.onClick.AddListener(() => { onBackClicked(); });
            backButton.GetComponent<CanvasRenderer>().SetAlpha(0);
            backButton.gameObject.AddComponent<BackButton>();
            return backButton;
        }

        public static Transform CreateTopicSubtitle(Transform parent, TopicSection subtopic)
        {
            var subtopicTitle = UnityEngine.Object.Instantiate(ResourceManagement.ResourcesManager.Instance.GetPrefabByName("TopicSubtitle")).transform;
            subtopicTitle.SetParent(parent, false);
            subtopicTitle.name = subtopic.Title;
            subtopicTitle.GetComponent<Text>().text = subtopic.Title;
            return subtopicTitle;
        }

        /// <summary>
        /// The prefab check comes first, so a section flagged as a prefab never shows its
        /// description. In the prefab and image-only branches, the text child at index 0 is
        /// destroyed and ImagePath is used as the prefab name. Otherwise the text is filled and any
        /// image is appended after it.
        /// </summary>
        public static Transform CreateTopicSection(Transform parent, TopicSection topicSection)
        {
            var descriptionTopic = UnityEngine.Object.Instantiate(ResourceManagement.ResourcesManager.Instance.GetPrefabByName("DescriptionTopic")).transform;
            descriptionTopic.SetParent(parent, false);
            if (topicSection.IsPrefab)
            {
                UnityEngine.Object.Destroy(descriptionTopic.GetChild(0).gameObject);
                CreateSubTopicPrefab(descriptionTopic, topicSection.ImagePath);
            }
            else if (topicSection.IsImageOnly())
            {
                UnityEngine.Object.Destroy(descriptionTopic.GetChild(0).gameObject);
                CreateSubTopicImage(descriptionTopic, topicSection.ImagePath);
            }
            else
            {
                var description = descriptionTopic.GetChild(0).GetComponent<Text>();
                description.text = topicSection.Description;
                description.name = topicSection.Description;
                if (topicSection.hasImage())
                {
                    CreateSubTopicImage(descriptionTopic, topicSection.ImagePath);
                }
            }
            return descriptionTopic;
        }

        /// <summary>
        /// SetParent without a second argument keeps the world transform, so the local scale is
        /// then copied from the parent. A null material makes the Image use the default UI
        /// material.
        /// </summary>
        public static Transform CreateSubTopicImage(Transform parent, string path)
        {
            var subtopicImage = UnityEngine.Object.Instantiate(ResourceManagement.ResourcesManager.Instance.GetPrefabByName(path)).transform;
            subtopicImage.SetParent(parent);
            subtopicImage.localScale = subtopicImage.parent.localScale;
            subtopicImage.GetComponent<Image>().material = null;
            return subtopicImage;
        }

        public static Transform CreateSubTopicPrefab(Transform parent, string name)
        {
            var subtopicPrefab = UnityEngine.Object.Instantiate(ResourceManagement.ResourcesManager.Instance.GetPrefabByName(name)).transform;
            subtopicPrefab.SetParent(parent);
            subtopicPrefab.localScale = subtopicPrefab.parent.localScale;
            return subtopicPrefab;
        }

        /// <summary>
        /// A null or empty topic list adds nothing. Each button receives i as a method argument, so
        /// every click reports the index that button was built for, not the loop's final value.
        /// </summary>
        public static void AddMainTopicButtons(Transform parent, Logic.Rulebook rulebook, Action<List<Topic>, int> onClick)
        {
            if (rulebook.Topics != null && rulebook.Topics.Count > 0)
            {
                for (int i = 0; i < rulebook.Topics.Count; i++)
                {
                    CreateTopicButton(parent, rulebook.Topics, i, onClick);
                }
            }
        }

        /// <summary>
        /// The scale is reset to one because parenting kept the world transform. The root takes the
        /// display name, while its first child takes NameId.
        /// </summary>
        public static Transform CreateRulebookButton(Transform parent, Logic.Rulebook rulebook, Action<Logic.Rulebook> onClick)
        {
            var rulebookButton = UnityEngine.Object.Instantiate(ResourceManagement.ResourcesManager.Instance.GetPrefabByName("MainTopicButton")).transform;
            rulebookButton.SetParent(parent);
            rulebookButton.localScale = new Vector3(1f, 1f, 1f);
            rulebookButton.name = rulebook.Name;
            rulebookButton.GetChild(0).name = rulebook.NameId;
            rulebookButton.GetComponentInChildren<Text>().text = rulebook.Name;
            rulebookButton.GetComponent<Button>().onClick.AddListener(() => onClick(rulebook));
            return rulebookButton;
        }

        /// <summary>
        /// parent must have a SubTopicsScrollRect child whose first grandchild is the list content,
        /// and the button is added there. The names use TitleId, while the visible text uses Title.
        /// </summary>
        public static Transform CreateTopicButton(Transform parent, List<Topic> topics, int topicIndex, Action<List<Topic>, int> onClick)
        {
            var topicButton = UnityEngine.Object.Instantiate(ResourceManagement.ResourcesManager.Instance.GetPrefabByName("TopicButton")).transform;
            topicButton.SetParent(parent.Find("SubTopicsScrollRect").GetChild(0).GetChild(0));
            topicButton.localScale = new Vector3(1f, 1f, 1f);
            topicButton.name = topics[topicIndex].TitleId;
            topicButton.GetChild(0).name = topics[topicIndex].TitleId;
            topicButton.GetComponentInChildren<Text>().text = topics[topicIndex].Title;
            topicButton.GetComponent<Button>().onClick.AddListener(() => onClick(topics, topicIndex));
            return topicButton;
        }

    }
}

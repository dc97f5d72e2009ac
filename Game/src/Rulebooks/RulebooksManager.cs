/*
 * Builds the rulebooks of the base game and three expansions as trees of topics and sections keyed
 * by string identifiers, and keeps them in a shared list. Instance creates the single
 * ScriptableObject on first use, and OnEnable then gives it an empty list. Nothing fills that list
 * until UpdateBooksLanguage runs. It clears the list and rebuilds all four books in a fixed order
 * through the Create...Rulebook methods. Those methods assemble topics with CreateTopic, which
 * turns a description into a leading untitled section and appends any extra sections built by the
 * smaller section helpers.
 */
using System.Collections.Generic;
using UnityEngine;
using Localization;

namespace Rulebooks
{
    /// <summary>
    /// Singleton that builds and holds the rulebooks of the base game and its expansions.
    /// </summary>
    public class RulebooksManager : ScriptableObject
    {
        /// <summary>
        /// Static so every caller shares one instance; Unity's overloaded null check also treats a
        /// destroyed instance as null, so Instance would then create a new one with an empty list.
        /// </summary>
        private static RulebooksManager m_instance;
        /// <summary>
        /// Empty until UpdateBooksLanguage runs, then holds the base game, glyph, crossroads and
        /// oniverse books in that order, so each book keeps its position across rebuilds.
        /// </summary>
        public List<Logic.Rulebook> Rulebooks;

        #region Constructors

        /// <summary>
        /// Private so code outside the class cannot use new; Instance goes through
        /// ScriptableObject.CreateInstance instead.
        /// </summary>
        private RulebooksManager()
        {
        }

        #endregion Constructors

        #region Properties

        public static RulebooksManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = CreateInstance(typeof(RulebooksManager)) as RulebooksManager;
                }
                return m_instance;
            }
        }
        /// <summary>
        /// Unity calls OnEnable when CreateInstance builds the object, so Rulebooks is non-null by
        /// the time Instance returns it.
        /// </summary>
        private void OnEnable()
        {
            Rulebooks = new List<Logic.Rulebook>();
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Fourteen topics: thirteen numbered ones and a closing one keyed by ButtonScoringId;
        /// topic 2 carries three image sections after its description, and topic 3 carries a prefab
        /// section.
        /// </summary>
        private Logic.Rulebook CreateBaseGameRulebook()
        {
            return new Logic.Rulebook("BaseGameId")
            {
                Topics = new List<Logic.Topic>()
                {
                    CreateTopic("MainTopic1TitleId", "MainTopic1DescriptionId"),
                    CreateTopic("MainTopic2TitleId", "MainTopic2DescriptionId", new List<Logic.TopicSection>{
                        CreateSubTopic("SubTopic1TitleId","SubTopic1DescriptionId", "LocationCard"),
                        CreateSubTopic("SubTopic2TitleId","SubTopic2DescriptionId", "DoorCard"),
                        CreateSubTopic("SubTopic3TitleId","SubTopic3DescriptionId", "DreamCard")}),
                    CreateTopic("MainTopic3TitleId", "MainTopic3DescriptionId", new List<Logic.TopicSection>{
                        CreatePrefabTopic("DeckContentGrid")}),
                    CreateTopic("MainTopic4TitleId", "MainTopic4DescriptionId"),
                    CreateTopic("MainTopic5TitleId", "MainTopic5DescriptionId"),
                    CreateTopic("MainTopic6TitleId", "MainTopic6DescriptionId", new List<Logic.TopicSection>{
                        CreateSubTopic("SubTopic4TitleId","SubTopic4DescriptionId"),
                        CreateSubTopic("SubTopic5TitleId","SubTopic5DescriptionId")}),
                    CreateTopic("MainTopic7TitleId", "MainTopic7DescriptionId"),
                    CreateTopic("MainTopic8TitleId", "MainTopic8DescriptionId", new List<Logic.TopicSection>{
                        CreateSubTopic("SubTopic6TitleId","SubTopic6DescriptionId"),
                        CreateSubTopic("SubTopic7TitleId","SubTopic7DescriptionId")}),
                    CreateTopic("MainTopic9TitleId", "MainTopic9DescriptionId"),
                    CreateTopic("MainTopic10TitleId", "MainTopic10DescriptionId"),
                    CreateTopic("MainTopic11TitleId", "MainTopic11DescriptionId"),
                    CreateTopic("MainTopic12TitleId", "MainTopic12DescriptionId"),
                    CreateTopic("MainTopic13TitleId", "MainTopic13DescriptionId"),
                    CreateTopic("ButtonScoringId","ContentBaseGameId")
                }
            };
        }

        /// <summary>
        /// GlyphMainTopic3 passes a null description, so its only section is the one given, which
        /// has a null subtitle and carries the text and image.
        /// </summary>
        private Logic.Rulebook CreateGlyphRulebook()
        {
            return new Logic.Rulebook("GlyphRulesId")
            {
                Topics = new List<Logic.Topic>()
                {
                    CreateTopic("GlyphMainTopic1TitleId", "GlyphMainTopic1DescriptionId"),
                    CreateTopic("GlyphMainTopic2TitleId", "GlyphMainTopic2DescriptionId", new List<Logic.TopicSection>{
                        CreatePrefabTopic("GlyphsDoorsGrid")}),
                    CreateTopic("GlyphMainTopic3TitleId", null, new List<Logic.TopicSection>{
                        CreateSubTopic(null, "GlyphMainTopic3DescriptionId", "RulesGlyphsRedGlyph")}),
                    CreateTopic("GlyphMainTopic4TitleId", "GlyphMainTopic4DescriptionId"),
                    CreateTopic("ButtonExpansionsId","ContentGlyphId")
                }
            };
        }
        private Logic.Rulebook CreateCrossroadsRulebook()
        {
            return new Logic.Rulebook("CrossroadsRulesId")
            {
                Topics = new List<Logic.Topic>()
                {
                    CreateTopic("CrossroadsMainTopic1TitleId", "CrossroadsMainTopic1DescriptionId"),
                    CreateTopic("CrossroadsMainTopic2TitleId", null, new List<Logic.TopicSection>{
                        CreateSubTopic(null, "CrossroadsMainTopic2DescriptionId", "RulesCrossroadsLocation")}),
                    CreateTopic("CrossroadsMainTopic3TitleId", null, new List<Logic.TopicSection>{
                        CreateSubTopic(null, "CrossroadsMainTopic3DescriptionId", "RulesCrossroadsDeadEnd")}),
                    CreateTopic("CrossroadsMainTopic4TitleId", "CrossroadsMainTopic4DescriptionId"),
                    CreateTopic("CrossroadsMainTopic5TitleId", "CrossroadsMainTopic5DescriptionId"),
                    CreateTopic("ButtonExpansionsId","ContentCrossroadsId")
                }
            };
        }
        /// <summary>
        /// Twelve topics; the MainTopic5 keys do not form a topic of their own but become the extra
        /// section under topic 4, and most of the other topics hold one image section with no
        /// subtitle.
        /// </summary>
        private Logic.Rulebook CreateOniverseRulebook()
        {
            return new Logic.Rulebook("OniverseRulesId")
            {
                Topics = new List<Logic.Topic>()
                {
                    CreateTopic("OniverseMainTopic1TitleId", "OniverseMainTopic1DescriptionId"),
                    CreateTopic("OniverseMainTopic2TitleId", null, new List<Logic.TopicSection>{
                        CreateSubTopic(null, "OniverseMainTopic2DescriptionId", "RulesOniverseDoor")}),
                    CreateTopic("OniverseMainTopic3TitleId", "OniverseMainTopic3DescriptionId", new List<Logic.TopicSection>{
                        CreateSubTopic("OniverseSubTopic1TitleId", "OniverseSubTopic1DescriptionId")}),
                    CreateTopic("OniverseMainTopic4TitleId", "OniverseMainTopic4DescriptionId", new List<Logic.TopicSection>{
                        CreateSubTopic("OniverseMainTopic5TitleId", "OniverseMainTopic5DescriptionId")}),
                    CreateTopic("OniverseMainTopic6TitleId", null, new List<Logic.TopicSection>{
                        CreateSubTopic(null, "OniverseMainTopic6DescriptionId", "RulesOniverseArchitect")}),
                    CreateTopic("OniverseMainTopic7TitleId", null, new List<Logic.TopicSection>{
                        CreateSubTopic(null, "OniverseMainTopic7DescriptionId", "RulesOniverseCyclobot")}),
                    CreateTopic("OniverseMainTopic8TitleId", null, new List<Logic.TopicSection>{
                        CreateSubTopic(null, "OniverseMainTopic8DescriptionId", "RulesOniverseSquirrelSpies")}),
                    CreateTopic("OniverseMainTopic9TitleId", null, new List<Logic.TopicSection>{
                        CreateSubTopic(null, "OniverseMainTopic9DescriptionId", "RulesOniverseHarpoonHunter")}),
                    CreateTopic("OniverseMainTopic10TitleId", null, new List<Logic.TopicSection>{
                        CreateSubTopic(null, "OniverseMainTopic10DescriptionId", "RulesOniverseHammerBird")}),
                    CreateTopic("OniverseMainTopic11TitleId", null, new List<Logic.TopicSection>{
                        CreateSubTopic(null, "OniverseMainTopic11DescriptionId", "RulesOniverseChromaticChaos")}),
                    CreateTopic("OniverseMainTopic12TitleId", null, new List<Logic.TopicSection>{
                        CreateSubTopic(null, "OniverseMainTopic12DescriptionId", "RulesOniverseMirror")}),
                    CreateTopic("OniverseMainTopic13TitleId", null, new List<Logic.TopicSection>{
                        CreateSubTopic(null, "OniverseMainTopic13DescriptionId", "RulesOniverseTreasureKeeper")}),

                }
            };
        }

        /// <summary>
        /// Adds an untitled section for a non-empty description first, then the given sections in
        /// order; e.g. CreateTopic("A", "B", [s1, s2]) yields sections ("", "B"), s1, s2, while
        /// CreateTopic("A", null) yields none.
        /// </summary>
        private Logic.Topic CreateTopic(string title, string description, List<Logic.TopicSection> subTopics = null)
        {
            Logic.Topic newTopic = new Logic.Topic(title);

            if (!string.IsNullOrEmpty(description))
            {
                newTopic.SubTopics.Add(new Logic.TopicSection(string.Empty, description));

            }

            // The default null means no extra sections; the list itself is not kept, because only
            // its items are copied into SubTopics.
            if (subTopics != null)
            {
                foreach (Logic.TopicSection subTopic in subTopics)
                {
                    newTopic.SubTopics.Add(subTopic);
                }
            }

            return newTopic;
        }
        /// <summary>
        /// Omitting imagePath passes null, giving a text-only section.
        /// </summary>
        private Logic.TopicSection CreateSubTopic(string subtitle, string description, string imagePath = null)
        {
            return new Logic.TopicSection(subtitle, description, imagePath);
        }
        /// <summary>
        /// Yields a section with only an image path, with a null subtitle and description.
        /// </summary>
        private Logic.TopicSection CreateImageTopic(string imgPath)
        {
            return new Logic.TopicSection(null, null, imgPath);
        }
        /// <summary>
        /// The prefab name goes in the same argument slot as an image path; only the trailing true
        /// sets this call apart, and the subtitle is empty rather than null.
        /// </summary>
        private Logic.TopicSection CreatePrefabTopic(string prefabName)
        {
            return new Logic.TopicSection(string.Empty, null, prefabName, true);
        }

        /// <summary>
        /// Clearing first keeps repeated calls from stacking duplicate books; each call builds new
        /// Rulebook objects, so references taken from an earlier call keep pointing at the old
        /// ones.
        /// </summary>
        public void UpdateBooksLanguage()
        {
            Rulebooks.Clear();
            Rulebooks.Add(CreateBaseGameRulebook());
            Rulebooks.Add(CreateGlyphRulebook());
            Rulebooks.Add(CreateCrossroadsRulebook());
            Rulebooks.Add(CreateOniverseRulebook());
        }

       


        #endregion Methods
    }
}

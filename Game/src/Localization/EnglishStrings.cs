/*
 * Maps a text key to the English wording used by a card game's menus, rulebook, guided tutorial,
 * account and purchase dialogs, leaderboards and achievements. The class derives from
 * DefaultStrings and overrides its GetString, so code holding a base-class reference receives
 * these texts without knowing the concrete type. A lookup reads and writes no field: the result
 * depends on the key alone and comes from one large switch over constant strings. A key with no
 * case comes back unchanged, so a missing entry shows its own key name on screen instead of blank
 * text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Localization
{
	/// <summary>
	/// Instances hold no data of their own, and GetString reads none of the inherited state. Two
	/// EnglishStrings objects therefore return the same text for the same key, and one instance can
	/// be shared by any number of callers.
	/// </summary>
	public class EnglishStrings : DefaultStrings
	{
		private static Dictionary<string, int> lookup;

		/// <summary>
		/// Calls the base parameterless constructor and does nothing more. Building one of these
		/// costs only what the DefaultStrings constructor costs, and no table is filled here
		/// because every text is a constant inside the switch below.
		/// </summary>
		public EnglishStrings() : base() {
		}

		/// <summary>
		/// Returns the English text for id by matching it against string constants. Matching is
		/// ordinal and case-sensitive, so "PlayId" gives "PLAY" but "playid" or " PlayId" fall
		/// through and come back unchanged. A null id matches no case and reaches the default
		/// branch, which returns null; an empty id returns an empty string. The base implementation
		/// is never called, so for an unlisted key nothing from DefaultStrings is used and the key
		/// itself is the fallback.
		/// </summary>
		public override string GetString(string id) {
			// The compiler rejects a repeated case label, so each key maps to exactly one text,
			// although different keys may share a text: GenericButtonOkId and
			// GenericButtonContinueId both return "OK". The labels are unique constants, so the
			// order of the cases has no effect on which branch runs. The grouping and the group
			// comments below exist only for reading.
			switch (id)
			{
				// The main menu and navigation labels are stored in capitals inside the strings
				// themselves. Nothing here changes letter case, so a label written in lower case
				// would be returned in lower case.
				case "PlayId": return "PLAY";
				case "NewGameId": return "NEW GAME";
				case "ClassicGameId": return "CLASSIC GAME";
				case "ScoreAttackId": return "SCORE ATTACK";
				// Key and visible word differ here: ResumeGameId shows "CONTINUE", and
				// QuitToMainId below shows "MAIN MENU". When changing a label, search by key and
				// not by the words the player sees.
				case "ResumeGameId": return "CONTINUE";
				case "TutorialId": return "TUTORIAL";
				case "MoreId": return "MORE";
				case "StatisticsId": return "STATISTICS";
				case "MoreGamesId": return "MORE GAMES";
				case "CreditsId": return "CREDITS";
				case "RulebooksId": return "RULEBOOKS";
				case "OptionsId": return "OPTIONS";
				case "QuitGameId": return "QUIT GAME";
				case "BackId": return "BACK";
				case "NextId": return "NEXT";
				case "PreviousId": return "PREVIOUS";
				case "RestartId": return "RESTART";
				case "QuitToMainId": return "MAIN MENU";
				// LanguageId is an ordinary English label, while each language name that follows
				// is spelt in that language, with characters such as ç and ñ. The source file must
				// be saved in an encoding that keeps them, such as UTF-8, or the names come back
				// garbled.
				case "LanguageId": return "Language";
				case "EnglishId": return "English";
				case "FrenchId": return "Français";
				case "SpanishId": return "Español";
				case "ItalianId": return "Italiano";
				case "GermanId": return "Deutsch";
				// The wording "Unwinnable game detector" does not repeat the words of its key, so
				// this option cannot be found by searching for the key's words in the visible
				// text.
				case "LossDetectionId": return "Unwinnable game detector";
				case "MusicId": return "Music";
				case "SoundId": return "Sound";
				// Credit role headings. AuthorId returns "Game Design" and ProgrammingAndDesignId
				// returns a different heading, so the two keys are not interchangeable even though
				// both mention design.
				case "AuthorId": return "Game Design";
				case "ProgrammingAndDesignId": return "Programming and Design";
				case "GraphicDesignId": return "Graphic Design";
				case "DigitalExecutiveProducerId": return "Digital Executive Producer";
				case "ArtworkId": return "Artwork";
				// The bracketed token in VersionId is returned exactly as written, because this
				// method performs no substitution. A version number has to be inserted by the code
				// that receives the string. If that code finds the token by matching this text,
				// renaming the token here breaks the insertion.
				case "VersionId": return "Version:[version]";
				// Statistics labels. GamesId and CardsId return lower-case words, while the labels
				// around them begin with a capital.
				case "TotalPlayedId": return "Total played";
				case "TotalWonId": return "Total won";
				case "WinningRatioId": return "Winning ratio";
				case "BestRemainingId": return "Best remaining";
				case "AverageRemainingId": return "Average remaining";
				case "GamesId": return "games";
				case "CardsId": return "cards";
				case "ResetId": return "Reset";
				// Three confirmation questions. Each is one complete sentence ending in a question
				// mark and has no placeholder, so it can be shown without any formatting step.
				case "ResetStatisticsConfirmationId": return "Are you sure you want to reset your statistics?";
				case "TakingLossWarningId": return "Existing game found. If you start a new game, a loss will be recorded in your statistics. Proceed?";
				case "RestartTutorialWarningId": return "Are you sure you want to restart the tutorial from the beginning?";
				// YouLostId ends with a single ellipsis character (U+2026), not three full stops.
				// It counts as one character in the string's length, and like the accented names
				// above it depends on the file's encoding.
				case "YouWonId": return "You won!";
				case "YouLostId": return "You lost…";
				case "BaseGameId": return "Base Game";
				// Rulebook.
				case "MainTopic1TitleId": return "Overview";
				case "MainTopic2TitleId": return "Components";
				case "MainTopic3TitleId": return "Deck Content";
				case "MainTopic4TitleId": return "The Labyrinth";
				case "MainTopic5TitleId": return "Discovering Doors";
				case "MainTopic6TitleId": return "Game Turn";
				case "MainTopic7TitleId": return "Card Drawing";
				case "MainTopic8TitleId": return "Prophecies";
				case "MainTopic9TitleId": return "Nightmares";
				case "MainTopic10TitleId": return "The Limbo";
				case "MainTopic11TitleId": return "Deck Shuffling";
				case "MainTopic12TitleId": return "The Discard Pile";
				case "MainTopic13TitleId": return "End of Game";
				// Rulebook bodies embed line breaks as \n escapes and bold spans as <b>…</b> tags.
				// Both are part of the returned string, so whatever displays it has to interpret
				// or strip the tags. The MainTopicN titles above pair with these descriptions by
				// the same N, from 1 to 13.
				case "MainTopic1DescriptionId": return "You are a Dreamwalker, lost in a mysterious Labyrinth…\nYour goal: Find the eight Oneiric doors!\n\nOnirim is a solo game. You play against the game.";
				// The counts in this text must stay consistent with each other: 58 Location + 8
				// Door + 10 Dream = 76 cards. The 10 Dream cards agree with the 10 Nightmares
				// stated in GuidedTutorial43Id, and the 8 Doors agree with the victory condition
				// in MainTopic13DescriptionId.
				case "MainTopic2DescriptionId": return "The basic game contains 76 cards:\n\n- 58 <b>Location</b> cards\n- 8 <b>Door</b> cards\n- 10 <b>Dream</b> cards";
				case "MainTopic3DescriptionId": return "Here are all the cards in the base game:";
				case "MainTopic4DescriptionId": return "The <b>Labyrinth</b> is yours to build. Everytime you play a card, this card is placed at the end of the <b>Labyrinth</b>.\nThere is one golden rule: the card played may not have any symbol in common with the last card played.\nThere are three symbols: Sun, Moon and Key.";
				// The series rule, traced: three cards of one colour in a row give a Door on the
				// third, and the fourth card starts a new count, so the sixth card in an unbroken
				// run gives a second Door. GuidedTutorial45Id and GuidedTutorial46Id state the
				// same thing, so a change to this rule text should keep those tutorial steps in
				// agreement.
				case "MainTopic5DescriptionId": return "If the card just played is the third in a row of the same color, you obtain a <b>Door</b> card of that color! This <b>Door</b> card is taken from the <b>deck</b> and the <b>deck</b> is shuffled.\n\nImportant!\nIf a card is the fourth in a row of the same color, it counts as the first card of a new series of the same color.";
				case "MainTopic6DescriptionId": return "Once you have five cards in <b>hand</b>, you got two options: Either you play a card on the <b>Labyrinth</b> or you discard a card.";
				case "MainTopic7DescriptionId": return "After you made an action, a card will automatically be drawn from the <b>deck</b> to your <b>hand</b>.\n- <b>Location</b> cards will be placed in your <b>hand</b>.\n- <b>Dream</b> cards will trigger an event that will need resolving immediately (More in topic 8: Nightmares)\n- <b>Door</b> cards will be sent in the <b>Limbo</b> right away unless you have a key of the same color in your hand. If you do, you have the CHOICE to discover the <b>Door</b> immediately by discarding that key.";
				// Prophecy arithmetic in this text: five cards are looked at, one is discarded,
				// and 5 − 1 = 4 go back on top. The case where the deck holds fewer than five
				// cards is covered separately by SubTopic6DescriptionId.
				case "MainTopic8DescriptionId": return "If you discard a card with a <b>key</b> symbol on it, you trigger a <b>prophecy</b>.\nDuring a <b>prophecy</b>, you will look at the top five cards of the <b>deck</b>, reorder them, discard one of them and place the 4 remaining cards back on top of the <b>deck</b>.";
				// Each of the four Nightmare options sits on its own line, starting with "- "
				// after a \n escape. GuidedTutorial29Id to GuidedTutorial33Id restate the same
				// four options one step at a time, so a change to an option belongs in both
				// places.
				case "MainTopic9DescriptionId": return "When you draw a <b>nightmare</b> card, you have to choose one the following four options:\n- Discard your whole <b>hand</b> and draw five <b>Location</b> cards from the <b>deck</b>. <b>Doors</b> and <b>Dream</b> cards will be sent in the <b>limbo</b>.\n- Reveal the top five cards from the <b>deck</b>: discard all those cards, except <b>Doors</b> and <b>Dream</b> cards, which are placed into the <b>limbo</b>.\n- Discard a <b>key</b> card from your <b>hand</b>.\n- Send one of your discovered <b>Door</b> cards in the <b>limbo</b>.";
				case "MainTopic10DescriptionId": return "The <b>limbo</b> is a temporary space for cards that are going to be reshuffled in the <b>deck</b> at the end of the turn.";
				// Two shuffle triggers are given, joined by a capitalised "OR" that carries no
				// bold markup. The Door trigger matches MainTopic5DescriptionId and
				// GuidedTutorial21Id.
				case "MainTopic11DescriptionId": return "The <b>deck</b> is shuffled when you discover a <b>Door</b> by placing three cards of the same color in a row on the <b>Labyrinth</b> OR when your <b>hand</b> is full of <b>Location</b> cards while there is cards in the <b>limbo</b>.";
				case "MainTopic12DescriptionId": return "The <b>discard pile</b> is located on the bottom right corner of the game. You can drag cards on it to discard them, or select it to consult it's content.";
				// "Victory" and "Defeat" stand out as headings only through the \n\n breaks around
				// them. They carry no <b> markup, unlike the card terms inside the sentences.
				case "MainTopic13DescriptionId": return "Victory\nYou win if, at any point, all 8 <b>Door</b> cards have been discovered.\n\nDefeat\nYou lose if you must draw a card to fill your <b>hand</b> and there is no card left in the <b>deck</b>.";
				// SubTopic titles and descriptions pair by number from 1 to 7, in the same way as
				// the main topics. No SubTopic key names the main topic it belongs to.
				case "SubTopic1TitleId": return "Location Cards";
				case "SubTopic2TitleId": return "Door Cards";
				case "SubTopic3TitleId": return "Dream Cards";
				case "SubTopic4TitleId": return "Play a Card";
				case "SubTopic5TitleId": return "Discard a Card";
				case "SubTopic6TitleId": return "Important";
				case "SubTopic7TitleId": return "Be careful";
				// Location, Door and Dream card explanations, in the same order as the three card
				// types listed in MainTopic2DescriptionId.
				case "SubTopic1DescriptionId": return "The <b>Locations</b> are the magical places of the <b>Labyrinth</b> you will explore in your search for the eight oneiric <b>Doors</b>.\nThese are the cards you will have in your <b>hand</b>. Play and discard them skillfully in order to obtain the <b>Door</b> cards!";
				case "SubTopic2DescriptionId": return "The 8 oneiric <b>Doors</b> are the object of your quest: opening all 8 <b>Doors</b> is the victory condition of the game.";
				case "SubTopic3DescriptionId": return "The <b>Dream</b> cards will affect your quest in different ways. In the base game, you will encounter only one type of <b>Dream</b> card during your quest: <b>Nightmares</b>.\n\n<b>Nightmare</b> cards are also shuffled within the deck of cards.\nTo draw such a card will force you to choose one penalty, which compromise the success of your adventure.";
				case "SubTopic4DescriptionId": return "To play a card, drag and drop a card from your <b>hand</b> to the <b>Labyrinth</b>.";
				case "SubTopic5DescriptionId": return "To discard a card, drag and drop a card from your <b>hand</b> to the <b>discard pile</b>.";
				// SubTopic6 and SubTopic7 cover two prophecy edge cases. With fewer than 5 cards
				// left, all of them are revealed. If every drawn card is a Door, the required
				// discard loses the game, which is also the warning in GuidedTutorial78Id.
				case "SubTopic6DescriptionId": return "If there are less than 5 cards remaining in the <b>deck</b>, all those cards will be revealed. You will still need to discard one of them and reorder the remaining cards.";
				case "SubTopic7DescriptionId": return "If all drawn cards are <b>Doors</b>, since it is mandatory that you discard a card, you automatically lose the game.";
				// Guided tutorial.
				case "GuidedTutorial1Id": return "You are a Dreamwalker, lost in a mysterious Labyrinth…";
				// Tutorial keys run from GuidedTutorial1Id to GuidedTutorial93Id with no gap in
				// the numbering. The number is part of the key and is matched as exact text, so
				// "GuidedTutorial01Id" would match nothing and come back unchanged.
				case "GuidedTutorial2Id": return "Your goal: find the eight <b>oneiric doors</b>!";
				case "GuidedTutorial3Id": return "Onirim is a solo game. You play against the game.";
				// The hand size of 5 is written out separately in several strings, including here,
				// GuidedTutorial5Id and MainTopic6DescriptionId. Changing it means editing each of
				// them.
				case "GuidedTutorial4Id": return "This is your <b>hand</b>. It will always contain 5 cards.";
				case "GuidedTutorial5Id": return "Every time you play or discard cards, your hand will automatically be refilled until you have 5.";
				case "GuidedTutorial6Id": return "There are 3 different types of cards in the game:\n - <b>Location</b>\n - <b>Door</b>\n - <b>Dream</b>";
				case "GuidedTutorial7Id": return "This is a <b>Location</b> card. Each Location card has a color and a symbol.";
				// The colours are laid out two per line by the \n escapes and the spacing inside
				// the literal. No other formatting is applied, so that layout depends entirely on
				// this text.
				case "GuidedTutorial8Id": return "The Location cards can be 4 different colors:\n - <b>Red</b> - <b>Green</b>\n - <b>Blue</b> - <b>Brown</b>\n\nAnd have 3 different symbols:\n - <b>Sun</b> - <b>Moon</b>\n - <b>Key</b>";
				case "GuidedTutorial9Id": return "This is the <b>deck</b>. It is where your cards are drawn from. If the deck is ever reduced to zero, you lose the game!";
				case "GuidedTutorial10Id": return "This is the <b>Labyrinth</b>. It is where you will play Location cards in order to discover the oneiric doors.";
				case "GuidedTutorial11Id": return "This is the <b>discard pile</b>. It is where you will discard the cards you don't want to play.";
				case "GuidedTutorial12Id": return "These are the 8 <b>oneiric doors</b>. Find all 8 and you escape the Labyrinth and win the game!";
				case "GuidedTutorial13Id": return "There are 2 ways to discover an oneiric door:\n - Play 3 cards of the same color consecutively in the Labyrinth.\n - Have the key of the corresponding color in hand when drawing a door.";

				// From here the tutorial texts name particular cards the player holds, such as a
				// red sun and a red moon, and describe one scripted situation step by step.
				// Editing a card name in one step can leave it out of step with the steps that
				// follow.
				case "GuidedTutorial14Id": return "Currently, you have 3 red cards in your hand. Start the game by playing a <b>red sun</b> in the Labyrinth.";
				case "GuidedTutorial15Id": return "Great! Remember that everytime you play a card, you will draw another automatically from the deck.";
				case "GuidedTutorial16Id": return "Now, there is one <b>golden rule</b> about the Labyrinth: A card played in the Labyrinth may not have any symbol in common with the last card played.";
				// A golden-rule example: after a red sun, the second red sun shares the Sun symbol
				// and cannot follow it, so the text asks for a moon or a key instead.
				case "GuidedTutorial17Id": return "For instance, you could not play your other red sun now. You will need to play either a moon or a key.";
				case "GuidedTutorial18Id": return "Play the <b>red moon</b> card.";
				case "GuidedTutorial19Id": return "You just need one more card to unlock a door. Go ahead and play the second <b>red sun</b>!";
				case "GuidedTutorial20Id": return "You unlocked a red door! The color of the door you discover will always be the same as the last 3 cards you played in the Labyrinth.";
				case "GuidedTutorial21Id": return "After discovering a door the deck is reshuffled.";
				case "GuidedTutorial22Id": return "There are 2 doors for each color in the game: <b>red</b>, <b>blue</b>, <b>green</b> and <b>brown</b>.";
				case "GuidedTutorial23Id": return "Once both doors of the same color are discovered, playing 3 cards consecutively of that same color will only shuffle the deck.";
				case "GuidedTutorial24Id": return "Keep looking for a way out of the Labyrinth by discovering another door.";
				case "GuidedTutorial25Id": return "Well done. Now, try discovering a green door.";
				case "GuidedTutorial26Id": return "If you start by playing the green key, you will be stuck with 2 green suns in hand. Try playing a <b>green sun</b> first.";
				case "GuidedTutorial27Id": return "Oh no! You drew a Nightmare! In the basic game of Onirim, there is only one type of Dream card: the Nightmare.";
				// GuidedTutorial28Id returns a lone hyphen rather than a sentence, as does
				// GuidedTutorial51Id. Because the case exists, the lookup yields "-" instead of
				// the key name that the default branch would return.
				case "GuidedTutorial28Id": return "-";
				case "GuidedTutorial29Id": return "There are 4 different ways to resolve a Nightmare card.";
				case "GuidedTutorial30Id": return "First, you can discard all the cards in your hand.";
				case "GuidedTutorial31Id": return "Second, you can discard the top 5 cards of the deck.";
				case "GuidedTutorial32Id": return "Third, if you have a <b>key</b> in hand, you can discard it.";
				case "GuidedTutorial33Id": return "Finally, if you have at least one discovered door, you can send this door into <b>Limbo</b>.";
				case "GuidedTutorial34Id": return "Limbo is a temporary space for cards that are going to be reshuffled into the deck at the end of the turn.";
				case "GuidedTutorial35Id": return "Use the <b>blue key</b> to get rid of this Nightmare!";
				case "GuidedTutorial36Id": return "When selecting 1 of the 4 options, you need to confirm your choice by selecting the highlighted zone.";
				// Steps 35 to 37 all point to the blue key for this Nightmare, which matches the
				// third option given in GuidedTutorial32Id.
				case "GuidedTutorial37Id": return "Select the third option (key) then select the <b>blue key</b> to get rid of the Nightmare.";
				case "GuidedTutorial38Id": return "After the nightmare is resolved, you will automatically draw cards until your hand is full of Location cards.";
				case "GuidedTutorial39Id": return "When you draw a door from the deck, 2 things can happen:";
				// The two outcomes of drawing a Door, announced in GuidedTutorial39Id, are split
				// across this key and GuidedTutorial41Id.
				case "GuidedTutorial40Id": return "If you have a key in your hand that is the same color as the door you just drew, you may immediately discard it to unlock the door!";
				case "GuidedTutorial41Id": return "If you do not have a key that is the same color as the door, the door is automatically placed in Limbo.";
				case "GuidedTutorial42Id": return "When your hand is finally full again, all cards in Limbo are reshuffled into the deck.";
				// The figure 10 here must agree with the 10 Dream cards in
				// MainTopic2DescriptionId, because the base game's only Dream type is the
				// Nightmare, as GuidedTutorial27Id says.
				case "GuidedTutorial43Id": return "There are 10 Nightmare cards shuffled into the deck in each game. You can see how many Nightmares remain in your deck here:";
				case "GuidedTutorial44Id": return "Play the <b>green sun</b> to discover your third oneiric door.";
				case "GuidedTutorial45Id": return "Remember that playing a 4th or 5th card of the same color in a row won't do anything.";
				case "GuidedTutorial46Id": return "However, playing a 6th card of the same color would trigger another door discovery (if doors of that color remain to be discovered).";
				// The reason for the transition: the red moon is played first so that the next
				// card can be a blue sun, which shares no symbol with a moon under the golden
				// rule.
				case "GuidedTutorial47Id": return "Now, you've got 3 blue cards in hand, but in order to play them all, you'll need to start with a sun. Play your <b>red moon</b> to make a transition.";
				case "GuidedTutorial48Id": return "Discover the blue oneiric door.";
				case "GuidedTutorial49Id": return "The second green door! Since you have a <b>green key</b> in hand, you can discover the door right away!";
				case "GuidedTutorial50Id": return "To unlock the door with your key, drag and release the door card on the zone to the right, where the key symbol is.";
				case "GuidedTutorial51Id": return "-";
				case "GuidedTutorial52Id": return "If for any reason you would not want to use your key, you can also drag the door on the zone to the left. This will put the door into Limbo.";
				// GuidedTutorial53Id repeats the exact text of GuidedTutorial48Id. They are
				// separate keys, so editing one leaves the other unchanged.
				case "GuidedTutorial53Id": return "Discover the blue oneiric door.";
				case "GuidedTutorial54Id": return "Another nightmare…";
				case "GuidedTutorial55Id": return "Since you don't have a key this time, resolve this Nightmare with the second option (discard the top 5 cards of the deck).";
				case "GuidedTutorial56Id": return "Choose the second option and discard the top 5 cards of the deck.";
				case "GuidedTutorial57Id": return "Select the deck to confirm this choice.";
				case "GuidedTutorial58Id": return "Every Location card drawn is placed in the discard pile.";
				case "GuidedTutorial59Id": return "Every Door or Dream card drawn is placed in Limbo.";
				case "GuidedTutorial60Id": return "Remember that cards in Limbo will only be shuffled back into the deck when your hand is full again!";
				case "GuidedTutorial61Id": return "Again! Yes, this can happen.";
				case "GuidedTutorial62Id": return "Try resolving the Nightmare by using the first option (discard all cards in your hand).";
				case "GuidedTutorial63Id": return "Choose the first option and discard your hand to get past this nightmare.";
				case "GuidedTutorial64Id": return "Select your hand to confirm this choice.";
				// Drawing a fresh hand keeps only Location cards, and Door and Dream cards go to
				// Limbo. This matches the first Nightmare option in MainTopic9DescriptionId.
				case "GuidedTutorial65Id": return "When you choose this option, you draw a new hand full of Location cards only. This means that Door cards and Dream cards will be sent to Limbo.";
				case "GuidedTutorial66Id": return "Now, you don't want to play any of your cards in hand since you only need one more blue card to get the blue oneiric door.";
				case "GuidedTutorial67Id": return "Discard any card but the <b>green key</b> by dragging it to the discard pile.";
				case "GuidedTutorial68Id": return "Even if both green doors are discovered, keys are powerful, keep it for later use.";
				case "GuidedTutorial69Id": return "Still no blue card! Discard another card.";
				case "GuidedTutorial70Id": return "Finally! Discover the first blue door.";
				case "GuidedTutorial71Id": return "Excellent! With 5 out of 8 doors discovered, you are on your way out of this Labyrinth.";
				case "GuidedTutorial72Id": return "However, there are still many Nightmares left in the deck. They could compromise your goal.";
				case "GuidedTutorial73Id": return "To greatly improve your chances of discovering the remaining doors, you can trigger a <b>Prophecy</b>.";
				case "GuidedTutorial74Id": return "To trigger a Prophecy, you must discard a key.";
				case "GuidedTutorial75Id": return "Discard the <b>green key</b>.";
				case "GuidedTutorial76Id": return "Prophecies let you look at the top 5 cards of the deck.";
				case "GuidedTutorial77Id": return "Now, choose 1 card to be discarded and re-order the other 4 cards as you like.";
				case "GuidedTutorial78Id": return "Door cards cannot be discarded or you will lose the game! However, you can get rid of Nightmares this way!";
				// The prophecy order rule traced: with five cards laid out as A B C D E, E is
				// discarded and A is the next card drawn, followed by B, C and D.
				// GuidedTutorial81Id relies on this when it asks for the Nightmare to go to the
				// far right.
				case "GuidedTutorial79Id": return "The card you place furthest to the right will be discarded. The remaining cards will be drawn in the order you place them (from left to right).";
				case "GuidedTutorial80Id": return "When you are done ordering, select the Deck to end the Prophecy.";
				case "GuidedTutorial81Id": return "Go ahead and discard this Nightmare! (Drag it to the far right and then select the deck).";
				case "GuidedTutorial82Id": return "Play or Discard a card.";
				case "GuidedTutorial83Id": return "At any time, you can view the contents of the discard pile by selecting it.";
				case "GuidedTutorial84Id": return "Select the discard pile on the lower-right corner.";
				case "GuidedTutorial85Id": return "Looking at the discard can be very useful, especially when there are few cards remaining in the deck.";
				case "GuidedTutorial86Id": return "When you are done looking at the discard pile, select the arrow on the lower-left to close this view.";
				case "GuidedTutorial87Id": return "That's all you need to know about the basic game of Onirim!";
				case "GuidedTutorial88Id": return "*Remember, every time your hand is full, you've got 2 options: Play or discard a card.";
				case "GuidedTutorial89Id": return "Here are 3 final tips for your future games:";
				case "GuidedTutorial90Id": return "First, don't forget that keys are extremely powerful! With keys you can get rid of Nightmares, discover doors immediately, and trigger Prophecies!";
				// The per-colour counts agree with the 58 Location cards. Four colours × (3 keys +
				// 4 moons) = 28, which leaves 30 suns, and that fits four colours holding 6 to 9
				// suns each, for example 9 + 8 + 7 + 6.
				case "GuidedTutorial91Id": return "Second, pay attention to the number of cards you have left in the deck! Every color has 3 keys, 4 moons, and 6-9 suns. Consult the <b>Deck Content</b> page of the rulebook for details.";
				case "GuidedTutorial92Id": return "Finally, during a Prophecy, if one of the cards you drew is a door, you can place it on top if you need to shuffle your deck.";
				case "GuidedTutorial93Id": return "Now, you must escape the Labyrinth! Good luck!";
				// GlyphRulesId titles the expansion's rulebook section. The Glyph topics after it
				// use the same TitleId and DescriptionId pairing, numbered 1 to 5.
				case "GlyphRulesId": return "The Glyphs";

				case "GlyphMainTopic1TitleId": return "Components";
				// 8 Glyph + 4 Door = 12 cards. GlyphMainTopic2DescriptionId then raises the Door
				// target to 8 + 4 = 12, which matches the "4 more doors" in GlyphsUnlockMessageId.
				case "GlyphMainTopic1DescriptionId": return "The Glyphs expansion contains 12 additional cards:\n\n- 8 <b>Glyph</b> cards\n- 4 <b>Door</b> cards";
				case "GlyphMainTopic2TitleId": return "Additional Victory Condition";
				case "GlyphMainTopic2DescriptionId": return "In order to win the game, you must also have the 4 Door cards of this expansion on the table, along with the 8 Door cards of the basic game.";
				case "GlyphMainTopic3TitleId": return "Gameplay";
				// This text and GlyphMainTopic5DescriptionId use typographic quotation marks
				// rather than straight quotes. They need no escaping inside a C# literal, but they
				// do need an encoding that keeps them.
				case "GlyphMainTopic3DescriptionId": return "The Glyph cards are Location cards. All rules that apply to Location cards apply to the Glyph cards. A Glyph card can be played as part of a series of 3 cards of the same color in order to get a Door card from the deck. Note that Glyph cards have a different symbol than the three symbols of the base game (Sun, Moon, Key); and like these symbols, it is forbidden to play two Glyph cards consecutively in the labyrinth row.\n\nIf you decide to discard a Glyph card from your hand (in phase 1 “Play or discard a card”), you trigger an Incantation.";
				case "GlyphMainTopic4TitleId": return "Incantation";
				// The "5th position on the right" in this text is the same slot that
				// GlyphsActivateMessageId calls "the last 5th position". The two descriptions
				// should change together.
				case "GlyphMainTopic4DescriptionId": return "Reveal the top 5 cards of the deck.\n\nIf there is at least one Door card among those 5 cards, put one of those Door cards on the 5th position on the right, and the remaining 4 cards on the bottom of the deck in the order of your choice. The color of the Door card and the color of the discarded Glyph card do not need to be the same.\n\nIf there is no Door card among those 5 cards, put them all on the bottom of the deck in the order of your choice.";
				case "GlyphMainTopic5TitleId": return "Note";
				case "GlyphMainTopic5DescriptionId": return "The art of the Door cards from this expansion and the art of those from the base game are different.\nWhen playing with “The Book of Steps Lost and Found” expansion, this is irrelevant: observe only the color of the Door card.";

				// Adding incentive.
				case "AccountWelcomeTitleId": return "Welcome Walker!";
				// Two welcome messages. The NoGlyph key adds the offer of the free expansion, and
				// the plain key does not; which one appears depends on the key the caller passes.
				case "AccountWelcomeMessageNoGlyphId": return "Connect or create an Nordadex account and get access to the new expansion for FREE!";
				case "AccountWelcomeMessageId": return "Connect or create an Nordadex account";
				case "AccountWelcomeCreateButtonId": return "Create an account";
				case "AccountWelcomeLoginButtonId": return "Already have an account?";
				case "AccountWelcomeOrId": return "or";

				case "LoginOrEmailTitleId": return "Login";
				case "LoginOrEmailMessageId": return "Please enter your login or email address";
				case "LoginOrEmailPlaceholderId": return "Login or email";
				// GenericButtonContinueId returns "OK", the same as GenericButtonOkId. Both
				// buttons read the same in English while each stays separately changeable.
				case "GenericButtonOkId": return "OK";
				case "GenericButtonCancelId": return "Cancel";
				case "GenericButtonContinueId": return "OK";
				case "LoginOrEmailCreateButtonId": return "Create new account";

				// The password step uses three keys: title, message and placeholder. The
				// PlaceholderId keys return short words with no punctuation, unlike the full
				// sentences in the message keys.
				case "AccountFoundTitleId": return "Enter Password";
				case "AccountFoundMessageId": return "We found your account.\nPlease enter your password";
				case "AccountFoundPlaceholderId": return "Password";
				case "AccountFoundResetPasswordId": return "Forgot your password?";

				case "LoginSuccessTitleId": return "Success";
				case "LoginSuccessMessageId": return "You've been successfully logged in.";

				case "LoginErrorTitleId": return "Error";
				// "{0}" is a composite-format placeholder. If a caller passes this text to
				// string.Format, the first argument replaces it; as returned here, the braces are
				// still literal. A brace added as plain text to such a string would need doubling
				// as {{ or }} under string.Format.
				case "LoginErrorMessageId": return "Couldn't login: {0}";

				case "ResetPasswordTitleId": return "Reset Password?";
				case "ResetPasswordMessageId": return "We sent you an email. Please follow the instructions to retrieve your password.";

				case "AccountNotFoundTitleId": return "Error";
				case "AccountNotFoundMessageId": return "Account not found.";

				// Several dialogs share the title "Error" or "Oops" under different keys, so any
				// one of them can be reworded without touching the others.
				case "APIConnectionErrorTitleId": return "Error";
				case "APIConnectionErrorMessageId": return "Couldn't connect to Nordadex.net. Check your network connection or try again later.";
				case "LoginEmptyTitleId": return "Login Error";
				case "LoginEmptyMessageId": return "Login cannot be empty.";
				case "ResetPasswordErrorTitleId": return "Error";
				case "ResetPasswordErrorMessageId": return "Email couldn't be sent: {0}";
				case "APIErrorTitleId": return "Oops";
				case "APIErrorMessageId": return "Error: {0}";
				case "APINullResponseTitleId": return "Oops";
				// This key does not follow the TitleId and MessageId pairing used around it. Its
				// title key is APINullResponseTitleId, but the message key has no "Message" in it,
				// and a lookup must use it exactly as written.
				case "APINullResponseId": return "Error: no response from server!";
				case "APIRequestTimedOutTitleId": return "Oops";
				case "APIRequestTimedOutMessageId": return "Error: request timed out!";
				case "ShowPasswordId": return "Show password";

				case "CreateAccountTitleId": return "Welcome!";
				case "CreateAccountEmailId": return "Welcome to Nordadex Digital!\nPlease enter your email:";
				case "CreateAccountEmailPlaceholderId": return "Email";
				case "CreateAccountPassPlaceholderId": return "Password";
				case "CreateAccountSpamId": return "Newsletter (New games & updates only)";
				case "CreateAccountLoginTitleId": return "Account creation";
				case "CreateAccountLoginMessageId": return "Please choose a Login Name and a Password for your account:";
				case "CreateAccountLoginPlaceholderId": return "Login Name";
				case "CreateAccountWrongEmailTitleId": return "Error";
				case "CreateAccountWrongEmailMessageId": return "This is not a correct email address.";
				case "CreateAccountWrongPasswordTitleId": return "Error";
				case "CreateAccountWrongPasswordMessageId": return "Password cannot be empty.";
				case "AccountCreatedTitleId": return "Success";
				// The "7 days" figure is fixed text, and nothing here derives it. The \n after
				// "created! " starts the second sentence on a new line, and the space before it
				// stays at the end of the first line.
				case "AccountCreatedMessageId": return "Account created! \nCheck your email and confirm registration, otherwise the account will be removed in 7 days.";
				case "AccountNotCreatedTitleId": return "Error";
				case "AccountNotCreatedMessageId": return "Account couldn't be created: {0}";
				case "OpenEditProfileTitleId": return "Edit profile";
				// OpenEditProfileMessageId and OpenSupportMessageId return identical text, so both
				// dialogs differ only by their titles.
				case "OpenEditProfileMessageId": return "This will open the page in your web browser. Do you want to continue?";
				case "OpenSupportTitleId": return "Support";
				case "OpenSupportMessageId": return "This will open the page in your web browser. Do you want to continue?";

				// Account panel
				case "AccountResetPasswordId": return "Reset password";
				case "AccountEditProfileId": return "Edit profile";
				case "AccountSupportProfileId": return "Support";
				case "AccountDisconnectProfileId": return "Disconnect";

				// Glyph eligibility
				case "GlyphsButtonIncentiviseTitleId": return "Content locked";
				case "GlyphsButtonIncentiviseMessageId": return "The Glyphs expansion is currently locked. You can unlock it for free by creating or logging in to your Nordadex account.";
				// A key may begin with a digit, as "5LaunchesIncentiviseTitleId" does. Keys are
				// string constants, not identifiers, so C# naming rules do not restrict them.
				case "5LaunchesIncentiviseTitleId": return "Free content!";
				case "5LaunchesIncentiviseMessageId": return "Perhaps you would like to unlock the Glyphs expansion for free? All you need to do is log in to your Nordadex account.";
				case "GlyphsUnlockedTitleId": return "Congrats!";
				case "GlyphsUnlockedMessageId": return "You successfully unlocked the Glyphs expansion.\nYou can play with it in the Play menu.\n\nHave fun, Walker!";
				case "GlyphsUnlockedConfirmationButtonId": return "Close";
				case "NewsFeedIncentiviseMessageId": return "Unlock the Glyphs expansion for free right now!";
				case "NotificationsId": return "Notifications";
				case "GlyphsButtonId": return "New Game + The Glyphs";
				// This pair reuses existing wording: its title matches
				// GlyphsButtonIncentiviseTitleId, and its message matches
				// 5LaunchesIncentiviseMessageId word for word, while each key remains separate.
				case "FirstGameIncentiviseTitleId": return "Content locked";
				case "FirstGameIncentiviseMessageId": return "Perhaps you would like to unlock the Glyphs expansion for free? All you need to do is log in to your Nordadex account.";
				// Push notification specific.
				case "PushPermissionRequestPopupTitleId": return "Get informed!";
				case "PushPermissionRequestPopupMessageId": return "Would you like to get information on Nordadex games and Onirim updates?";
				// "Sure!" and "Maybe later" appear under both the push-permission keys and the
				// rating keys below. They are separate cases, so changing one set leaves the other
				// alone.
				case "PushPermissionRequestPopupYesId": return "Sure!";
				case "PushPermissionRequestPopupNoId": return "Maybe later";
				case "TutorialTitleId": return "Tutorial";
				case "TutorialMessageId": return "We highly recommend playing the tutorial before jumping right into the game. Would you like to launch tutorial now?";
				case "RatePopupMessageId": return "If you enjoyed Onirim and want more content, help us expand our community and give us a good rating!";
				case "RatePopupYesId": return "Sure!";
				case "RatePopupLaterId": return "Maybe later";
				case "RatePopupNeverId": return "No, thanks";

				//Social Links
				case "FacebookId": return "Facebook";
				// Service names are returned as proper nouns. "YouTube" is capitalised differently
				// from its key YoutubeId, and matching uses the key's exact spelling.
				case "InstagramId": return "Instagram";
				case "TwitterId": return "Twitter";
				case "YoutubeId": return "YouTube";

				//Rate
				case "RatePopupTitleId": return "Rate Onirim";

				//Quit
				case "QuitGamePopupTitleId": return "Quit";
				case "QuitGamePopupMessageId": return "Are you sure you want to leave the game?";
				// The generic Yes and No buttons sit in the Quit group, but their keys carry no
				// group name and are not limited to that dialog.
				case "GenericButtonYesId": return "Yes";
				case "GenericButtonNoId": return "No";

				//Score.
				case "IngameScoreLabelId": return "SCORE:";

				//Leaderboards
				case "LeaderboardButtonId": return "LEADERBOARDS";
				// Leaderboard column headings. LeaderboardGamesId returns "Games" with a capital,
				// unlike the lower-case GamesId further up.
				case "LeaderboardRankId": return "Rank";
				case "LeaderboardPlayerId": return "Player";
				case "LeaderboardGamesId": return "Games";
				case "LeaderboardScoreId": return "Score";
				case "LeaderboardSignInMessageId": return "To access Leaderboards sign in with your Nordadex account";
				case "LeaderboardSignInButtonId": return "SIGN IN";

				//Results
				case "ResultsCardPoints": return "Base Score";
				// The Results keys here lack the "Id" suffix that most keys carry, while
				// ResultsNewHighscoreId and ResultsPreviousBestId have it. A lookup must use the
				// exact form, so "ResultsCardPointsId" would come back as itself.
				case "ResultsCardsLeft": return "Cards Bonus";
				case "ResultsTimeBonus": return "Time Bonus";
				case "ResultsFinalScore": return "Final Score";
				case "ResultsBestScore": return "Best Score";
				case "ResultsWinRatio": return "Win Ratio";
				case "ResultsNewHighscoreId": return "New Highscore";
				case "ResultsPreviousBestId": return "Previous Best";

				//Incentive popup
				case "CrossroadsActivateTitleId": return "Crossroads and Dead Ends";
				// The unlock and activate texts both list 6 Crossroad and 10 Dead End cards, the
				// same split as CrossroadsMainTopic1DescriptionId, for 16 cards in total.
				case "CrossroadsUnlockMessageId": return "This expansion introduces new types of cards to your deck. It increases the amount of possible combinations with Crossroads - location cards that are of four colors at once. Avoid Dead Ends - cards that cannot be played or discarded manually. Navigating the Labyrinth was never more exciting before!\n\nExpansion includes:\n- 6 Crossroad cards\n- 10 Dead End cards\n- 1 variant mode more difficult";
				case "CrossroadsActivateMessageId": return "Activate this expansion to increase the amount of possible combinations with Crossroads - location cards that are of four colors at once. Avoid Dead Ends - cards that cannot be played or discarded manually.\n\nExpansion adds:\n- 6 Crossroad cards\n- 10 Dead End cards\n- 1 variant mode more difficult";
				case "CrossroadsIntersectionToggleId": return "Play with Intersection rules (more difficult)";

				case "GlyphsActivateTitleId": return "The Glyphs";
				// The "4 more doors" in the unlock and activate texts matches the 4 Door cards
				// listed at the end of each.
				case "GlyphsUnlockMessageId": return "This expansion introduces a new type of cards to your deck. Use Glyph cards to trigger powerful incantations and instantly unlock doors. Don't get pulled into a false sense of complacency though - to escape the Labyrinth you will need to open 4 more doors than before. Discover right now & for FREE the power of The Glyphs!\n\nExpansion includes:\n- 8 Glyph cards\n- 4 Door cards";
				case "GlyphsActivateMessageId": return "Activate this expansion to use Glyph cards to trigger powerful incantations and instantly unlock doors. Put the door to the last 5th position to unlock it. So be sure to use them at the right moment! Don't get pulled into a false sense of complacency though - to escape the Labyrinth you will need to open 4 more doors than before!\n\nExpansion adds:\n- 8 Glyph cards\n- 4 Door cards";

				//Activation popups
				case "ExpansionUnlockButtonId": return "Unlock";
				// "Buy for {0}" carries a placeholder for the caller to fill.
				// ExpansionBuyNoPriceButtonId further down returns the same verb with no
				// placeholder.
				case "ExpansionBuyButtonId": return "Buy for {0}";
				case "ExpansionActivateButtonId": return "Activate";
				case "ExpansionDeactivateButtonId": return "Deactivate";
				case "RestorePurchasesButtonId": return "Restore Purchases";

				// In topbar.
				case "PointsWordId": return "points";

				// Results
				case "ResultsTime": return "Time";
				// A unit word without a number. Any count shown beside it has to be joined on by
				// the caller.
				case "ResultsTimeSec": return "seconds";

				// Incentivising Notifs.
				case "IncentiviseCrossroadsPopupTitleId": return "Crossroads and Dead Ends";
				case "IncentiviseCrossroadsPopupMessageId": return "Well done mastering Onirim Walker!\nDo you want to know more about the Crossroads and Dead Ends expansion?";

				case "CrossroadsRulesId": return "Crossroads and Dead Ends";
				case "CrossroadsMainTopic1TitleId": return "Components";
				// The card counts in this text: 6 + 10 = 16 cards, and the Crossroads symbols
				// split as 3 Sun + 2 Moon + 1 Key = 6.
				case "CrossroadsMainTopic1DescriptionId": return "The Crossroads and Dead Ends expansion contains 16 additional cards:\n\n- 6 <b>Crossroads</b> cards (3 Sun, 2 Moon, 1 Key)\n- 10 <b>Dead End</b> cards";
				case "CrossroadsMainTopic2TitleId": return "Crossroads cards";
				case "CrossroadsMainTopic2DescriptionId": return "The <b>Crossroad cards</b> are Location cards that are four colors at the same time.\n\nAll rules that apply to Location cards apply to the Crossroad cards.\n\nA Crossroad card can be played as the first, second, or third card of a series of 3 cards of the same color, in order to get a Door card from the deck; the color of the two other Location cards of the series determines the color of the Door you can get.\n\nWhen drawing a Door card, regardless of its color, you can discard the Key Crossroad card to get the drawn Door card.";

				case "CrossroadsMainTopic3TitleId": return "Dead End cards";
				// The three Dead End rules each start with "- " and are separated by \n\n. The
				// Escape mentioned here is explained in CrossroadsMainTopic4DescriptionId.
				case "CrossroadsMainTopic3DescriptionId": return "The Dead End cards are Location cards, but have unique features; unlike other Location cards:\n\n- They can never be played on the table.\n\n- They can never be discarded “one by one”: if you draw a Dead End card, you must keep it in your hand until the end of the game, unless you discard your whole hand at once (by resolving a Nightmare or by triggering an Escape – see the next section).\n\n- When you draw a Nightmare card, if the penalty you choose is to reveal the top 5 cards of the deck, the Dead End cards are considered Dream cards: they are not discarded, but are put into the Limbo pile.";
				case "CrossroadsMainTopic4TitleId": return "Gameplay";
				case "CrossroadsMainTopic4DescriptionId": return "Same as in the basic game, with the following exception:\n\nIn phase 1, you now have an additional option: trigger an <b>Escape</b>.\n\n<b>Escape</b>: discard your hand and draw a new hand of 5 cards.\n\nNote: this is the only way you can, by your own initiative, get rid of Dead End cards in your hand. Those cards go to the discard pile.";
				case "CrossroadsMainTopic5TitleId": return "Variant: Intersections";
				case "CrossroadsMainTopic5DescriptionId": return "For a more difficult game, play with the following rule: a Crossroad card can be only played as the second card of a series. Obviously it can still be discarded.";


				case "OniverseRulesId": return "The Door to the Oniverse";
				case "OniverseMainTopic1TitleId": return "Components";
				// 16 Denizen cards + 1 Door card = 17. OniverseSubTopic1DescriptionId adds that 8
				// of the 16 Denizens are used in a game.
				case "OniverseMainTopic1DescriptionId": return "The Door to the Oniverse expansion contains 17 additional cards:\n\n- 16 <b>Denizen of the Oniverse</b> cards\n- 1 <b>Door to the Oniverse</b> card";
				case "OniverseMainTopic2TitleId": return "Additional Victory Condition";
				case "OniverseMainTopic2DescriptionId": return "In order to win the game, you must also have the Door to the Oniverse card on the table, along with the 8 Door cards of the basic game. The Door to the Oniverse card is considered any of the four colors: any series of three cards of the same color (regardless of that color) in the Labyrinth row allows you to search for it, and you may discard any Key to get it when you draw it.";
				case "OniverseMainTopic3TitleId": return "Gameplay";
				case "OniverseMainTopic3DescriptionId": return "Same as in the base game. The Denizen cards are Dream cards. All rules that apply to Dream cards apply to the Denizen cards, except for this rule: when you draw a Denizen card (in phase 2), you must immediately decide if you want to rally this Denizen.";
				case "OniverseSubTopic1TitleId": return "Denizens in the deck";
				case "OniverseSubTopic1DescriptionId": return "From the 16 Denizen cards 8 are chosen randomly and added to the deck before each game.";
				case "OniverseMainTopic4TitleId": return "Rally a Denizen";
				// The rally cost is one discarded card from the hand.
				// OniverseMainTopic5DescriptionId adds that this leaves 3 or fewer cards in hand
				// and that a Dead End cannot pay the cost.
				case "OniverseMainTopic4DescriptionId": return "Choose a card from your hand and discard it in order to put the Denizen card in front of you. Once in the game, you will be able to use its special ability. There is no limit to the number of Denizen cards you can have in front of you.\n\nIf you do not want to (or cannot) discard to rally a Denizen card, it is discarded without effect.";
				case "OniverseMainTopic5TitleId": return "Note";
				case "OniverseMainTopic5DescriptionId": return "- Discarding a card to get a Denizen card will leave you with 3 cards (or less) in your hand: as always, when completing your hand, make sure you draw one card after the other.\n\n- If you play with the “Crossroads and Dead Ends” expansion, you may not discard a Dead End card in order to rally a Denizen card.";

				// The Denizen topics run from OniverseMainTopic6 to OniverseMainTopic13, one per
				// Denizen. The separate DenizenXName and DenizenXShortInfo keys further down hold
				// shorter versions without the "Discard the X." endings, so a rule change means
				// editing both places.
				case "OniverseMainTopic6TitleId": return "The Architect";
				case "OniverseMainTopic6DescriptionId": return "You may play a card that has the same symbol as the previously played card in the Labyrinth row. Discard the Architect.";

				case "OniverseMainTopic7TitleId": return "The Cyclobot";
				case "OniverseMainTopic7DescriptionId": return "Trade one Location card in your hand with a Location card from the discard pile. Discard the Cyclobot.";

				case "OniverseMainTopic8TitleId": return "The Squirrel Spies";
				case "OniverseMainTopic8DescriptionId": return "Look at the top 5 cards of the deck and put them back in the order of your choice. Discard the Squirrel Spies.";

				case "OniverseMainTopic9TitleId": return "The Harpoon Hunter";
				case "OniverseMainTopic9DescriptionId": return "Discard the Harpoon Hunter to reveal the top 5 cards of the deck. Discard all Nightmare card(s) among the revealed cards, and put the remaining cards under the deck in the order of your choice.";

				case "OniverseMainTopic10TitleId": return "The Hammer Bird";
				case "OniverseMainTopic10DescriptionId": return "Discard the last card played in your Labyrinth row along with all the cards of the same color played immediately before it. Discard the Hammer Bird.";

				case "OniverseMainTopic11TitleId": return "The Chromatic Chaos";
				case "OniverseMainTopic11DescriptionId": return "You can choose to unlock a door using series of three location cards or a key of a different color than the door's color. Discard the Chromatic Chaos.";

				case "OniverseMainTopic12TitleId": return "The Mirror";
				case "OniverseMainTopic12DescriptionId": return "Put a Nightmare card you just drew into the Limbo pile, without resolving it. Discard the Mirror.";

				case "OniverseMainTopic13TitleId": return "Repentant Treasure Keeper";
				// This is the longest Denizen text. Its two paragraphs are split by \n\n, and it
				// uses an en dash inside the second paragraph, which again depends on the file's
				// encoding.
				case "OniverseMainTopic13DescriptionId": return "Put a card from your hand under the Repentant Treasure Keeper, then your hand will refill as if you had played or discarded the card.\n\nFrom now on, this card is not considered as a part of your hand (it is not affected by Nightmares, Dark Premonitions or Escapes), but you can still play or discard it at anytime, instead of a card from your hand – when you do, the Repentant Treasure Keeper will be discarded.";

				// Score Attack
				case "ButtonScoringId": return "Classic and Score Attack";
				// Worked figures from this text: a time bonus of 600 falling by 0.5 per second
				// reaches zero after 600 ÷ 0.5 = 1200 seconds, and a card bonus with 19 of 76
				// cards left is 19 ÷ 76 × 7600 = 1900. This method only returns the text and
				// computes neither figure.
				case "ContentBaseGameId": return "There are two modes of play in Onirim: Classic and Score Attack.\n\nClassic\nThe original way to play; exit the labyrinth using the normal rules at your own pace.\n\nScore Attack\nWhile trying to exit the labyrinth, employ a variety of strategies and combinations to score big points. Use clever play to compete for the highest ranks on worldwide leaderboards.\n\nScoring\nSeries of 3 cards:\n10 points per Sun\n20 points per Moon\n50 points per Key\n\nEach subsequent series (no cards in between):\n+100/+200/+300...points\nEach subsequent series of the same color:\n+100/+200/+300...points\n\nUnlock door with Key: 100 points\nDiscard a Nightmare using prophecy: 200 points\n\nEnd of game: Bonus points for remaining time and cards.\nTime bonus starts at 600 points and decreases by 0.5 points per second until it reaches 0.\nCard bonus = Cards left / Cards in deck at start x 7600.";

				// ButtonExpansionsId shows "Scoring" while ButtonScoringId above shows "Classic
				// and Score Attack", so these button labels do not follow the words of their keys.
				case "ButtonExpansionsId": return "Scoring";
				case "ContentGlyphId": return "Series of 3 cards:\n70 points per Glyph used\n\nSpecific event points\n200 points per door unlocked via an incantation";
				case "ContentCrossroadsId": return "Specific event points\n150 points per door unlocked with a crossroad key\n200 points per dead end discarded via a Prophecy\n\nIntersection variant\n\nSeries of 3 cards:\n30 additional points if any crossroad used";
				// The four restore outcomes (success, failure, nothing found, billing not
				// initialised) share the title "Restore Purchases" under four separate title keys.
				case "RestorePurchasesSuccessTitleId": return "Restore Purchases";
				case "RestorePurchasesSuccessMessageId": return "Purchases successfully restored!";
				case "RestorePurchasesFailTitleId": return "Restore Purchases";
				case "RestorePurchasesFailMessageId": return "Restoring purchases failed.";
				case "RestorePurchasesNothingTitleId": return "Restore Purchases";
				case "RestorePurchasesNothingMessageId": return "No purchases to restore found.";
				case "RestorePurchasesInitTitleId": return "Restore Purchases";
				case "RestorePurchasesInitMessageId": return "Billing system not initialized.";


				case "OniverseActivateTitleId": return "The Door to the Oniverse";
				// Both Oniverse texts mention 8 Denizens and one extra Door, matching the
				// 16-of-which-8 rule and the 17-card count in the Oniverse rulebook topics.
				case "OniverseUnlockMessageId": return "This expansion introduces 8 new types of cards to your deck plus one extra Door. Rally up to 8 Denizens to get extra power and use their special abilities. You'll need to open an extra door called the Door to the Oniverse which is considered any of the 4 colors!\n\nExpansion includes:\n- 16 Denizen of the Oniverse cards\n- 1 Door to the Oniverse card";
				case "OniverseActivateMessageId": return "Activate this expansion to add 8 new Denizen cards plus one more extra Door. Each Denizen has a special ability you can use once to get more options. Be sure to check the rules to know exactly what are their abilities. You'll need to unlock 1 more Door called the Door to the Oniverse which is multicolor.";
				case "ExpansionBuyNoPriceButtonId": return "Buy";


				case "ResolutionLabelId": return "Resolution";


				case "ResolutionTitleId": return "Resolution Changed";
				// "{0}s" places the countdown number directly before the letter s, with no space,
				// so it reads as a number of seconds.
				case "ResolutionMessageId": return "Do you want to keep this resolution? Previous resolution will be automatically restored in {0}s.";
				case "ResolutionConfirmId": return "Confirm";
				case "ResolutionRestoreId": return "Restore";

				case "ResolutionFullscreenLabelId": return "Fullscreen";

				// Achievements.
				case "AchievementsButtonId": return "ACHIEVEMENTS";
				// Two placeholders: under string.Format, arguments 3 and 40 would give "Unlocked:
				// 3/40". AchievementsPointsUnlockedId uses the same two-argument pattern.
				case "AchievementsTotalUnlockedId": return "Unlocked: {0}/{1}";
				case "AchievementsPointsUnlockedId": return "Points: {0}/{1}";

				// These four keys return full web addresses rather than display text, unlike the
				// service names returned by the social keys further up. Changing the target page
				// means editing these strings.
				case "SocialLinkFacebookId": return "https://www.facebook.com/rentabex/";
				case "SocialLinkTwitterId": return "https://twitter.com/rentabex/";
				case "SocialLinkInstagramId": return "https://www.instagram.com/rentabex/";
				case "SocialLinkYoutubeId": return "https://www.youtube.com/rentabex/";

				// Incentivising Notifs.
				case "IncentiviseOniversePopupTitleId": return "The Door to the Oniverse";
				case "IncentiviseOniversePopupMessageId": return "Well done mastering Onirim, Walker!\nPerhaps you'd like to know more about The Door to the Oniverse expansion?";

				// Achievements.
				case "AchievementsGooglePlayId": return "Show on Google Play Games";
				// Three platform-specific button labels. The method does not choose between them,
				// so the caller decides which key to request.
				case "AchievementsItunesPlayId": return "Show on Game Center";
				case "AchievementsSteamId": return "Show on Steam";

				// Achievements.
				case "AchTitleTutorial": return "Let's dream!";
				// Achievements come as title and description pairs, but the key prefixes vary:
				// AchTitle/AchDesc for most, and AchievTitle1Id/AchievDesc1Id for the first win.
				// Lookups must use each exact form.
				case "AchDescTutorial": return "Complete the tutorial.";
				case "AchievTitle1Id": return "Wake Up";
				case "AchievDesc1Id": return "Win your first game.";
				case "AchTitleWinGamesLvl1": return "Trained Dreamer";
				// The win thresholds 10, 35 and 80 here, and the score thresholds 6000, 7000 and
				// 8000 below, exist only as text. Nothing in this method checks them, so they must
				// be kept in step by hand with whatever awards the achievements.
				case "AchDescWinGamesLvl1": return "Win 10 games.";
				case "AchTitleWinGamesLvl2": return "Lucid Dreamer";
				case "AchDescWinGamesLvl2": return "Win 35 games.";
				case "AchTitleWinGamesLvl3": return "Master of Dreams";
				case "AchDescWinGamesLvl3": return "Win 80 games.";
				case "AchTitleLose": return "Consolation Prize";
				case "AchDescLose": return "Lose 100 games.";
				case "AchTitleHighscore": return "Recurring Dream";
				case "AchDescHighscore": return "Beat your previous high score.";
				case "AchTitleScoreLvl1": return "Elite Dreamer";
				case "AchDescScoreLvl1": return "Win the game reaching score of 6000.";
				case "AchTitleScoreLvl2": return "Famous Dreamer";
				case "AchDescScoreLvl2": return "Win the game reaching score of 7000.";
				case "AchTitleScoreLvl3": return "Legendary Dreamer";
				case "AchDescScoreLvl3": return "Win the game reaching score of 8000.";
				case "AchTitleCombo": return "Dream Cycle";
				case "AchDescCombo": return "Chain 3 sequences of cards in a row.";
				case "AchTitleColorCombo": return "Colorful Dreams";
				case "AchDescColorCombo": return "Chain 2 sequences of cards of the same color in a row.";
				case "AchTitleNightmareWays": return "I've Seen It All";
				case "AchDescNightmareWays": return "Win a game after resolving nightmares in all possible ways.";
				case "AchTitleTriggerNightmares": return "Paradoxical Sleep";
				// Nightmare thresholds in these descriptions are 10 or more, no more than 5, and
				// none at all. The feeding thresholds further down are no more than 12 and over 36
				// cards.
				case "AchDescTriggerNightmares": return "Win a game with 10 or more Nightmares triggered.";
				case "AchTitleAllRedDoors": return "A Red-Letter Night";
				case "AchDescAllRedDoors": return "Win a game where you unlock all red doors before any others.";
				case "AchTitleAllGreenDoors": return "Have a Green Thumb";
				case "AchDescAllGreenDoors": return "Win a game where you unlock all green doors before any others.";
				case "AchTitleAllBlueDoors": return "Once in a Blue Moon";
				case "AchDescAllBlueDoors": return "Win a game where you unlock all blue doors before any others.";
				case "AchTitleAllBrownDoors": return "Like an Open Book";
				case "AchDescAllBrownDoors": return "Win a game where you unlock all brown doors before any others.";
				case "AchTitleAllColorsFirst": return "Golden Pot at the End of the Rainbow";
				case "AchDescAllColorsFirst": return "Win a game after unlocking only one door of each color first.";
				case "AchTitleSpareCards": return "Take a Little Nap...";
				case "AchDescSpareCards": return "Win a game with 15 cards or more in the deck.";
				case "AchTitleResolveOnlyDoors": return "Gatekeeper";
				case "AchDescResolveOnlyDoors": return "Win a game where you use only Doors to resolve Nightmares.";
				case "AchTitleSequencesOnly": return "Dream Runner";
				case "AchDescSequencesOnly": return "Unlock all the doors only by matching sequences of cards.";
				case "AchTitleKeysOnly": return "Picklock";
				case "AchDescKeysOnly": return "Unlock all the doors using only keys.";
				case "AchTitleFewNightmares": return "Sweet Dreams";
				case "AchDescFewNightmares": return "Win a game without triggering more than 5 Nightmares.";
				case "AchTitleNoNightmares": return "I'm in Dreamland!";
				case "AchDescNoNightmares": return "Win a game without any Nightmares triggered.";
				case "AchTitleFullCombo": return "Flawless Design";
				case "AchDescFullCombo": return "Win a game without any non-matched cards in the labyrinth.";
				case "AchTitleFewCardsFed": return "Starve Your Fears";
				case "AchDescFewCardsFed": return "Win a game while feeding no more than 12 cards to Nightmares.";
				case "AchTitleFeedManyCards": return "Nightmare Fuel";
				case "AchDescFeedManyCards": return "Win a game while feeding over 36 cards to nightmares.";
				case "AchTitleNoDiscards": return "Acceptance";
				case "AchDescNoDiscards": return "Win a game without manually discarding any location cards.";
				case "AchTitleIncantation": return "Incantation Adept";
				case "AchDescIncantation": return "Unlock a door using an incantation.";
				case "AchTitleFarmPropheciesIncantations": return "Conjurer";
				case "AchDescFarmPropheciesIncantations": return "Trigger 100 prohecies and incantations.";
				case "AchTitleNoGlyphs": return "Glyph Keeper";
				case "AchDescNoGlyphs": return "Win the Glyphs game without triggering any incantations.";
				case "AchTitlePlayAllGlyphs": return "Graffiti Master";
				case "AchDescPlayAllGlyphs": return "Win the game after putting all the glyphs in the deck in the labyrinth.";
				case "AchTitleNoSunOrMoon": return "Weird Place";
				case "AchDescNoSunOrMoon": return "Make a match of 3 cards without using any Sun and Moon cards.";
				case "AchTitleWinIntersection": return "Didn't Cross Your Mind";
				case "AchDescWinIntersection": return "Win the Crossroads and Dead Ends game with intersections variant enabled.";
				case "AchTitleCrossroadKey": return "Master Key";
				case "AchDescCrossroadKey": return "Unlock a door with the crossroad key.";
				case "AchTitleDiscardNightmaresAndDeadEnds": return "Steamroller of Progress";
				case "AchDescDiscardNightmaresAndDeadEnds": return "Win the Crossroads and Dead Ends game after discarding or resolving all Dead Ends and Nightmares in the deck.";
				case "AchTitleNoEscape": return "No Escape";
				case "AchDescNoEscape": return "Win the Crossroads and Dead Ends game without triggering Escape even once.";
				case "AchTitleEscape5DeadEnds": return "Great Escape";
				case "AchDescEscape5DeadEnds": return "Trigger Escape to get rid of 5 dead ends at once.";
				case "AchTitleSequenceOfCrossroads": return "Endless Possibilities";
				case "AchDescSequenceOfCrossroads": return "Unlock a door using 3 crossroad cards.";
				case "AchTitleAllDeadEndsEscaped": return "Chasing Dreams";
				case "AchDescAllDeadEndsEscaped": return "Discard all dead ends in the deck only by triggering Escape and win the game.";
				case "AchTitleDeadEndsToNightmare": return "Fight Fire with Fire";
				case "AchDescDeadEndsToNightmare": return "Feed 4 dead ends cards to nightmare.";
				case "AchTitleNextNightmare": return "Bring It On";
				case "AchDescNextNightmare": return "Win a game after setting Nightmare to be the next card in the deck using prophecy or squirrel spies.";
				case "AchTitleChromaticOnDrawn": return "Chromatic Abberation";
				case "AchDescChromaticOnDrawn": return "Use the chromatic chaos on the drawn door to immediately unlock it with a key.";
				case "AchTitleAllDenizens": return "Dream Team";
				case "AchDescAllDenizens": return "Rally and use each unique denizen at least once.";
				case "AchTitleMaxDenizens": return "Levy in Mass";
				case "AchDescMaxDenizens": return "Win the game after rallying 8 denizens.";
				case "AchTitleRecycleLast": return "Last of its Kind";
				case "AchDescRecycleLast": return "After discarding all cards of the kind, use the Cyclobot to get one of them back.";
				case "AchTitleKeepKey": return "Key Keeper";
				case "AchDescKeepKey": return "Open a door with a key kept by the Treasure Keeper.";
				case "AchTitleHammerCards": return "Hammer Time";
				case "AchDescHammerCards": return "Discard at least 5 cards in a row using the Hammer Bird.";
				case "AchTitleTreasureUsedAfterTime": return "Long Term Investment";
				case "AchDescTreasureUsedAfterTime": return "Play the card kept with the Treasure Keeper after at least 20 turns.";
				case "AchTitleNoRallies": return "Loner";
				case "AchDescNoRallies": return "Win the Door to the Oniverse game without rallying any denizens.";
				case "AchTitleLastNightmareHarpooned": return "Moby Dick";
				case "AchDescLastNightmareHarpooned": return "Discard the last nightmare in the deck with the Harpoon Hunter.";
				case "AchTitleNightmaresHarpooned": return "Big Game Hunter";
				case "AchDescNightmaresHarpooned": return "Discard at least 3 nightmares with a single the Harpoon Hunter.";
				case "AchTitleThreeSame": return "Jackpot";
				case "AchDescThreeSame": return "Unlock a door using a sequence of 3 cards of the same symbol (with the Architect's help).";
				case "AchTitleTwoTreasuresUsed": return "Flooding the Market";
				case "AchDescTwoTreasuresUsed": return "Play two cards from two Treasure Keepers in a row.";
				case "AchTitleRecycleCrossroadKey": return "Ancient Artifact";
				case "AchDescRecycleCrossroadKey": return "Use the Cyclobot to regain discarded crossroad key.";
				case "AchTitleCrossroadKeyDoor": return "Kaleidoscope";
				case "AchDescCrossroadKeyDoor": return "Unlock Door to the Oniverse with the Crossroad key.";
				case "AchTitleIncantationOniverse": return "Portal to the Oniverse";
				case "AchDescIncantationOniverse": return "Unlock Door to the Oniverse using incantation.";
				case "AchTitleFewCardsLeftMirror": return "Broken Mirror";
				case "AchDescFewCardsLeftMirror": return "Use the Mirror to stop the Nightmare with less than 5 cards left in the deck.";
				case "AchTitleAllDoorsGlyphs": return "Incantation Master";
				// The 8 doors named here is a count within a single game and is separate from the
				// 8 base-game Doors in the victory condition.
				case "AchDescAllDoorsGlyphs": return "Unlock 8 doors in a single game using incantation.";
				case "AchTitleKeySequenceGlyph": return "Jack of All Trades";
				case "AchDescKeySequenceGlyph": return "Unlock 3 doors of the same color by key, matching sequence and incantation.";
				case "AchTitleMirrorSameNightmare": return "Hall of Mirrors";
				case "AchDescMirrorSameNightmare": return "Resolve the same nightmare with 2 mirrors.";
				case "AchTitleSquirrelsNightmareReorder": return "Usher Must Be Nuts";
				case "AchDescSquirrelsNightmareReorder": return "Avoid the incoming nightmare by using Squirrel Spies to reorder door and location cards in front of it and force reshuffle.";
				case "AchTitleSameFirstLastCard": return "Bookends";
				case "AchDescSameFirstLastCard": return "Win a game by putting same card in the labyrinth as the first card.";

				// Steam accounts bound
				case "BoundSteamAccountLabel": return "Steam ID";
				// The group comment above names one platform, but these keys have no "Id" suffix
				// and must be passed exactly as written.
				case "UnlinkSteamAccount": return "Unlink Steam";

				// Each DenizenXName text repeats the matching OniverseMainTopic title, and each
				// ShortInfo shortens the matching description. They are separate keys, so an edit
				// to one copy does not reach the other.
				case "DenizenArchitectName": return "The Architect";
				case "DenizenArchitectShortInfo": return "Play a card that has the same symbol as the previously played card in the Labyrinth row.";

				case "DenizenCyclobotName": return "The Cyclobot";
				case "DenizenCyclobotShortInfo": return "Trade one Location card in your hand with a Location card from the discard pile.";

				case "DenizenSquirrelSpiesName": return "The Squirrel Spies";
				// These keys differ in form from the DenizenXShortInfo keys around them, such as
				// DenizenHarpoonHunterInfoShort further down. Lookups match exact text, so a
				// caller building the key as "…ShortInfo" for either Denizen gets the key back
				// unchanged.
				case "DenizenSquirrelSpiesShirtInfo": return "Look at the top 5 cards of the deck and put them back in the order of your choice.";

				case "DenizenHarpoonHunterName": return "The Harpoon Hunter";
				case "DenizenHarpoonHunterInfoShort": return "Reveal the top 5 cards of the deck. Discard all Nightmare(s), put the remaining cards under the deck in any order.";

				case "DenizenHammerbirdName": return "The Hammer Bird";
				// The Hammer Bird's short text is identical to the main sentence of
				// OniverseMainTopic10DescriptionId, minus the final "Discard the Hammer Bird."
				case "DenizenHammerbirdShortInfo": return "Discard the last card played in your Labyrinth row along with all the cards of the same color played immediately before it.";

				case "DenizenChromaticChaosName": return "The Chromatic Chaos";
				case "DenizenChromaticChaosShortInfo": return "Unlock a door using series of three location cards or a key of a different color than the door's color.";

				case "DenizenMirrorName": return "The Mirror";
				case "DenizenMirrorShortInfo": return "Put a Nightmare card you just drew into the Limbo pile, without resolving it.";

				case "DenizenTreasureKeeperName": return "Repentant Treasure Keeper";
				// The short text keeps both halves of the Treasure Keeper rule, while the full
				// rule in OniverseMainTopic13DescriptionId adds which effects do not touch the
				// card.
				case "DenizenTreasureKeeperShortInfo": return "Put a card from your hand under the Repentant Treasure Keeper. Play or discard it at anytime instead of a card from your hand.";

				// Steam
				case "SteamUnlinkErrorTitleId": return "Error";

				// Options
				case "AnimationsSpeedId": return "Animations speed";

				// Leaderboard
				case "LeaderboardClassicId": return "Classic Game";
				// The two mode labels match the game modes named by ClassicGameId and
				// ScoreAttackId near the top, but they are written in mixed case rather than
				// capitals.
				case "LeaderboardScoreAttackId": return "Score Attack";
				case "LeaderboardWeekly": return "Weekly";
				// LeaderboardWeekly and LeaderboardAllTime have no "Id" suffix. The cases below
				// this end in a default branch that returns the key itself for anything not
				// matched, including any of these keys spelt with a different suffix.
				case "LeaderboardAllTime": return "All Time";

				// Statistics
				case "LeaderboardGamesWonId": return "Games Won";

				// Options
				case "FPSLimiterId": return "Limit frame rate";

				// Denizens peek
				case "DenizensFromDeckTitleId": return "You saw the following denizens in the draw pile:";

				// Fallback
				default: return id;
			}
		}
	}
}

/*
 * Supplies the French text for each string id it knows, through one override of GetString that
 * switches on the id and returns a constant literal. The class adds no fields, so every lookup is
 * independent of earlier calls and can happen in any order. Because GetString is an override, a
 * call made through a DefaultStrings reference still reaches this switch. An id with no case here
 * falls through to default and comes back unchanged, so an untranslated key shows up as the raw
 * key rather than failing. Some values carry {0}-style format slots, a [version] token, Unity <b>
 * rich-text tags, \n line breaks or non-breaking spaces that shape how the text is laid out.
 */
using System;
using Extensions;
using UnityEngine;

namespace Localization
{
	/// <summary>
	/// Only GetString is replaced; anything else DefaultStrings provides is inherited as is. With
	/// no instance state, one object can answer every lookup, and two instances give identical
	/// answers for the same id.
	/// </summary>
	public class FrenchStrings : DefaultStrings
	{
		#region methods
		
		/// <summary>
		/// The body is empty, but C# still runs the parameterless DefaultStrings constructor first,
		/// so whatever set-up the base does happens before this point. This constructor adds
		/// nothing of its own.
		/// </summary>
		public FrenchStrings()
		{
			
		}
		
		/// <summary>
		/// Each case returns immediately, so there is no fall-through between labels and no shared
		/// work after the switch. A C# string switch compares ordinally and case-sensitively:
		/// "playid", "PlayId " with a trailing space, or any other near miss matches nothing and
		/// reaches default. The order of the cases has no effect on the result, because every label
		/// is a distinct constant.
		/// </summary>
		public override string GetString(string id)
		{
			// C# rejects a duplicate case label, so each key can be mapped only once in this
			// switch. To add a string, add one case and its return anywhere in the block. To
			// rename a key, every caller must switch to the new spelling, or their lookups will
			// return the key itself.
			switch (id)
			{
				// The main-menu labels from here to QuitToMainId are stored already in capitals.
				// The method does no case conversion, so a change of casing has to be made in the
				// literal itself.
				case "PlayId": 
					return "JOUER"; 
				case "NewGameId": 
					return "NOUVELLE PARTIE"; 
				case "ClassicGameId": 
					return "CLASSIQUE"; 
				case "ScoreAttackId": 
					// This mode label stays in English, while ButtonScoringId and
					// ContentBaseGameId further down use the French wording for the same mode.
					// Each id returns only its own literal, so editing one of them leaves the
					// others untouched.
					return "SCORE ATTACK"; 
				case "ResumeGameId": 
					return "REPRENDRE"; 
				case "TutorialId": 
					return "TUTORIEL"; 
				case "MoreId": 
					return "EXTRAS"; 
				case "StatisticsId": 
					return "STATISTIQUES"; 
				case "MoreGamesId": 
					return "PLUS DE JEUX"; 
				case "CreditsId": 
					// Accented capitals such as É and È are ordinary characters inside the
					// literal. Whatever font draws this text needs those glyphs, or the accented
					// letters will not render.
					return "CRÉDITS"; 
				
				case "RulebooksId": 
					return "LIVRET DE RÈGLES";
				case "OptionsId": 
					return "OPTIONS"; 
				case "QuitGameId": 
					return "QUITTER LE JEU"; 
				case "BackId": 
					return "RETOUR"; 
				case "NextId": 
					return "SUIVANT"; 
				case "PreviousId": 
					return "PRÉCÉDENT"; 
				case "RestartId": 
					return "RECOMMENCER";
				case "QuitToMainId": 
					// This is the longest of the menu labels. Any button that shows it must have
					// room for it, because the method never shortens or wraps text.
					return "RETOUR AU MENU PRINCIPAL"; 
				
				// Options-screen labels start here. The language names below are each written in
				// their own language rather than in French, so a speaker of that language can
				// recognise it in a list.
				case "LanguageId": 
					return "Langue"; 
				case "EnglishId": 
					return "English"; 
				case "FrenchId": 
					return "Français"; 
				case "SpanishId": 
					return "Español"; 
				case "ItalianId": 
					return "Italiano"; 
				case "GermanId": 
					return "Deutsch"; 
				// This setting label returns sentence-case text, unlike the capitalised menu
				// labels above. The casing comes entirely from the literal.
				case "LossDetectionId": 
					return "Indicateur de partie ingagnable";
				
				case "MusicId": 
					return "Musique"; 
				case "SoundId": 
					return "Son"; 


				// The credit role titles from here to ArtworkId are returned untranslated, in
				// English. Only the literal decides what appears, so translating one means editing
				// just its own return.
				case "AuthorId": 
					return "Game Design"; 
				case "ProgrammingAndDesignId": 
					return "Programming and Design"; 
				case "GraphicDesignId": 
					return "Graphic Design"; 
				case "DigitalExecutiveProducerId": 
					return "Digital Executive Producer"; 
				case "ArtworkId": 
					return "Illustrations"; 
				
				
				// The bracketed [version] token is part of the returned literal, and this method
				// does no substitution. Anything that replaces the token needs the exact spelling,
				// brackets included, to find it. There is no space after the colon, so a replaced
				// value follows it directly.
				case "VersionId": 
					return "Version:[version]"; 
					
					
				// The statistics labels carry no numbers. GamesId and CardsId further down return
				// lower-case plural nouns ("parties", "cartes"), suited to follow a count, as in
				// "12 parties".
				case "TotalPlayedId": 
					return "Total jouée"; 
				case "TotalWonId": 
					return "Total gagnée"; 
				case "WinningRatioId": 
					return "Ratio de victoire"; 
				case "BestRemainingId": 
					return "Meilleur restant"; 
				case "AverageRemainingId": 
					return "Moyenne restant"; 
				
				case "GamesId": 
					return "parties"; 
				case "CardsId": 
					return "cartes"; 
				case "ResetId": 
					return "Réinitialiser";
				case "ResetStatisticsConfirmationId": 
					return "Êtes-vous certain de vouloir réinitialiser vos statistiques ?"; 
				case "TakingLossWarningId": 
					// This warning states that starting a new game while one is in progress
					// records a defeat. The method only supplies the wording and takes no part in
					// that rule.
					return "Il existe une partie en cours. Si vous débutez une nouvelle partie, une défaite sera ajoutée à vos statistiques. Continuer ?"; 
				case "RestartTutorialWarningId": 
					return "Êtes-vous certain de vouloir recommencer le tutoriel depuis le début ?"; 
				
				// The defeat message below ends with the single ellipsis character (U+2026), not
				// three full stops, so it counts as one character in any length check.
				case "YouWonId": 
					return "Vous avez gagné !";
				case "YouLostId": 
					return "Vous avez perdu…"; 
				
				
				// BASE GAME RULES //
				case "BaseGameId": 
					// This is the heading for the base-game rules. The entries that follow it are
					// the rulebook's topic titles and descriptions.
					return "Jeu de base"; 
				
				// Rulebook titles come in numbered pairs: MainTopicNTitleId here and
				// MainTopicNDescriptionId below, for N from 1 to 13. The number is part of the key
				// string. A consumer that builds keys from a counter would get the bare key back
				// for any number missing from the run.
				case "MainTopic1TitleId": 
					return "Aperçu"; 
				case "MainTopic2TitleId": 
					return "Composantes"; 
				case "MainTopic3TitleId": 
					return "Contenu de la pioche"; 
				case "MainTopic4TitleId": 
					return "Le Labyrinthe"; 
				case "MainTopic5TitleId": 
					return "Découverte des portes";
				case "MainTopic6TitleId": 
					return "Tour de jeu"; 
				case "MainTopic7TitleId": 
					return "Pioche des cartes"; 
				case "MainTopic8TitleId": 
					return "Prophéties"; 
				case "MainTopic9TitleId": 
					return "Les Cauchemars"; 
				case "MainTopic10TitleId": 
					return "Les Limbes";
				case "MainTopic11TitleId": 
					return "Brassage de la pioche";
				case "MainTopic12TitleId": 
					return "La Défausse"; 
				case "MainTopic13TitleId": 
					return "Fin de Partie";
					
					
				// Rule descriptions use \n for line breaks and \n\n for a blank line between
				// paragraphs. The escapes are resolved by C# in the literal itself, so the
				// returned string already contains real newline characters.
				case "MainTopic1DescriptionId": 
					return "Vous êtes un promeneur des rêves, perdu dans un mystérieux labyrinthe…\nVotre but : trouver les huit portes oniriques !\n\nOnirim est un jeu solitaire. Vous jouez contre le jeu."; 
				case "MainTopic2DescriptionId": 
					// The counts in this text add up: 58 + 8 + 10 = 76. If any one part changes,
					// the total in the same sentence must be changed too, because nothing computes
					// it. The <b> tags are Unity rich-text markup and show as bold only where rich
					// text is enabled; elsewhere they appear as literal tags.
					return "Le jeu de base contient 76 cartes:\n\n- 58 cartes <b>Lieu</b>\n- 8 cartes <b>Porte</b>\n- 10 cartes <b>Songe</b>";
				case "MainTopic3DescriptionId":
					return "Voici toutes les cartes que contient le jeu de base :"; 
				case "MainTopic4DescriptionId": 
					// This text gives the labyrinth's one placement rule: a card cannot share its
					// symbol with the card placed just before it. GuidedTutorial16Id and
					// GuidedTutorial17Id repeat the same rule in tutorial form, so a change to the
					// rule's wording belongs in all three places.
					return "C'est à vous de donner forme au <b>labyrinthe</b>. À chaque fois que vous jouez une carte, cette carte est placée au bout du <b>labyrinthe</b>.\nUne seule règle doit être respectée : pour être posée, une carte ne doit avoir aucun symbole en commun avec la carte posée précédemment. Il existe trois symboles : Soleil, Lune et Clé."; 
				case "MainTopic5DescriptionId": 
					// The series rule here works like this: cards 1–3 of one colour find a door,
					// and card 4 starts a new count. GuidedTutorial45Id and GuidedTutorial46Id
					// spell out the consequence: cards 4 and 5 do nothing, and card 6 completes a
					// second series.
					return "Si la carte que vous venez de poser dans votre labyrinthe est la troisième carte consécutive d'une même couleur, vous découvrez une <b>Porte</b> de cette couleur! Cette <b>Porte</b> est prise dans la <b>pioche</b> et engendre un brassage de la <b>pioche</b>.\n\nImportant !\nLa quatrième carte d'une série de la même couleur compte comme la première carte d'une nouvelle série de cette même couleur."; 
				case "MainTopic6DescriptionId": 
					return "Une fois que votre <b>main</b> contient cinq cartes, vous avez deux choix: Soit vous placez une carte dans le <b>labyrinthe</b> ou vous défaussez une carte."; 
				case "MainTopic7DescriptionId": 
					return "Après avoir fait une action, une carte sera automatiquement piochée.\n- Une carte <b>Lieu</b> se placera dans votre <b>main</b>.\n- Une carte <b>Songe</b> déclenchera un événement qui devra être résolu immédiatement.\n- Une carte <b>Porte</b> sera tout de suite déplacée dans les <b>limbes</b>, à moins d'avoir une clé de la même couleur dans votre main. Si c'est le cas, vous avez le CHOIX de découvrir la <b>Porte</b> immédiatement en défaussant cette clé."; 
				case "MainTopic8DescriptionId": 
					// The prophecy text describes looking at five cards, discarding one and
					// putting four back. SubTopic6DescriptionId covers the case where fewer than
					// five cards remain.
					return "Si vous défaussez une carte avec un symbole <b>clé</b>, vous déclenchez une <b>prophétie</b>.\nLors d'une <b>prophétie</b>, vous regardez les cinq premières carte de la <b>pioche</b>, les réordonner, en défaussez une et replacer les 4 cartes restantes au sommet de la pioche."; 
				case "MainTopic9DescriptionId": 
					// The four ways to answer a nightmare are listed with "\n-" bullets.
					// GuidedTutorial29Id to GuidedTutorial33Id restate the same four options one
					// per step, so the lists should stay in agreement.
					return "Quand vous piochez une carte <b>cauchemar</b>, vous devez choisir une des quatres options :\n- Défausser toutes les cartes de votre <b>main</b> et piocher 5 cartes <b>Lieu</b>. Les cartes <b>Porte</b> et <b>Songe</b> seront placées dans les <b>limbes</b>.\n- Révéler les 5 premières cartes de la <b>pioche</b> et les défausser toutes, sauf les cartes <b>Porte</b> et <b>Songe</b>, qui seront placées dans les <b>limbes</b>.\n- Défausser une carte <b>clé</b> de votre <b>main</b>.\n- Placer une carte <b>Porte</b> déjà obtenue dans les <b>limbes</b>."; 
				case "MainTopic10DescriptionId": 
					return "Les <b>limbes</b> sont un espace temporaire pour les cartes qui seront remélangées dans la <b>pioche</b> à la fin du tour."; 
				case "MainTopic11DescriptionId":
					// Two triggers for a shuffle appear here: finding a door through a three-card
					// series, and a full hand of location cards while the limbo holds cards. This
					// is display text only.
					return "La <b>pioche</b> est mélangée lorsque vous découvrez une <b>Porte</b> en plaçant trois cartes de la même couleur dans le <b>labyrinthe</b> ou lorsque votre <b>main</b> est pleine de cartes <b>Lieu</b> et qu'il y a des cartes dans les <b>limbes</b>."; 
				case "MainTopic12DescriptionId": 
					return "La <b>défausse</b> se trouve dans le coin en bas à droite de l'espace de jeu. Vous pouvez glisser-déposer des cartes dessus pour les défausser ou la sélectionner pour consulter son contenu."; 
				case "MainTopic13DescriptionId": 
					// The end-of-game text uses plain lines ("Victoire", "Défaite") as headings,
					// separated by \n\n, with no markup.
					return "Victoire\nVous gagnez si vous parvenez à découvrir la huitième carte <b>Porte</b>.\n\nDéfaite\nVous perdez si vous devez piocher une carte pour compléter votre <b>main</b> mais qu'il n'y a plus de carte dans la <b>pioche</b>."; 
				
				// Subtopic titles pair with SubTopicNDescriptionId below, for N from 1 to 7. The
				// keys follow the same numbering scheme as the main topics.
				case "SubTopic1TitleId": 
					return "Cartes Lieu"; 
				case "SubTopic2TitleId": 
					return "Cartes Porte"; 
				case "SubTopic3TitleId": 
					return "Carte Songe"; 
				case "SubTopic4TitleId": 
					return "Jouer une carte"; 
				case "SubTopic5TitleId": 
					return "Défausser une carte"; 
				case "SubTopic6TitleId": 
					return "Important"; 
				case "SubTopic7TitleId": 
					return "Prenez garde!"; 
				
				
				case "SubTopic1DescriptionId": 
					return "Ces cartes représentent les <b>Lieux</b> du <b>labyrinthe</b> que vous explorerez à la recherche des <b>Portes</b> oniriques.\nC'est en jouant et en défaussant habilement ces cartes que vous pourrez obtenir les cartes <b>Porte</b> !"; 
				case "SubTopic2DescriptionId": 
					return "Ces cartes représentent les 8 <b>Portes</b> oniriques et sont le but de votre quête. Pour gagner vous devez toutes les découvrir."; 
				case "SubTopic3DescriptionId": 
					return "Les cartes <b>Songe</b> affecteront votre quête de différentes façons. Dans le jeu de base, vous rencontrerez un seul type de carte <b>Songe</b> : Les cartes <b>Cauchemar</b>.\n\nLes cartes <b>Cauchemar</b> sont également mélangées parmi les cartes de la <b>pioche</b>. Piocher une de ces cartes vous obligera à choisir une pénalité, ce qui compromettra la réussite de votre aventure."; 
				case "SubTopic4DescriptionId": 
					return "Pour jouer une carte, glisser et déposer une carte de votre <b>main</b> dans le <b>labyrinthe</b>."; 
				case "SubTopic5DescriptionId": 
					return "Pour défausser une carte, glisser et déposer une carte de votre <b>main</b> dans la <b>défausse</b>."; 
				case "SubTopic6DescriptionId": 
					// This text covers prophecies when fewer than five cards remain.
					// SubTopic7DescriptionId follows from it: if every revealed card is a door,
					// the required discard forces a loss.
					return "S'il reste moins de 5 cartes dans la <b>pioche</b>, toutes ces cartes seront révélées. Vous devez tout de même en défausser une et réordonner les cartes restantes."; 
				case "SubTopic7DescriptionId": 
					return "Si toutes les cartes sont des <b>Portes</b>, puisqu'il faut obligatoirement défausser une carte, vous perdez automatiquement la partie.";
					
					
					
				// GUIDED TUTORIAL //
				case "GuidedTutorial1Id": 
					// The guided-tutorial keys run from GuidedTutorial1Id to GuidedTutorial93Id
					// with every number present, so stepping a counter across that range never
					// reaches default. Each step is a short message; numbering, not position in
					// the switch, decides which text a step gets.
					return "Vous êtes un promeneur des rêves perdu dans un mystérieux labyrinthe…"; 
				case "GuidedTutorial2Id": 
					return "Votre but : trouver les 8 portes oniriques !"; 
				case "GuidedTutorial3Id": 
					return "Onirim est un jeu solitaire. Vous jouez contre le jeu."; 
				case "GuidedTutorial4Id": 
					// The hand size of 5 stated here matches MainTopic6DescriptionId and
					// GuidedTutorial5Id. The number is repeated in each literal, not shared
					// between them.
					return "Ceci est votre main. Elle contiendra toujours 5 cartes."; 
				case "GuidedTutorial5Id": 
					return "À chaque fois que vous jouerez ou défausserez des cartes votre main sera automatiquement remplie jusqu'à ce que vous en ayez 5 à nouveau."; 
				case "GuidedTutorial6Id": 
					return "Il y a 3 différents types de carte dans le jeu :\n - Lieu\n - Porte\n - Songe"; 
				case "GuidedTutorial7Id": 
					return "Ceci est une carte Lieu. Chaque carte Lieu possède une couleur et un symbole."; 
				case "GuidedTutorial8Id": 
					return "Les cartes Lieu peuvent être de 4 couleurs différentes (rouge, bleue, verte, brune)\net avoir 3 symboles différents (soleil, lune, clé)."; 
				case "GuidedTutorial9Id": 
					return "Ceci est la pioche. C'est ici que vous piocherez vos cartes."; 
				case "GuidedTutorial10Id": 
					return "Ceci est le Labyrinthe. C'est ici que vous jouerez des cartes pour découvrir les Portes."; 
				case "GuidedTutorial11Id": 
					return "Ceci est la défausse. C'est ici que vous défausserez les cartes que vous ne voudrez pas jouer."; 
				case "GuidedTutorial12Id": 
					return "Voici les Portes. Découvrez les 8 Portes et vous gagnerez la partie !"; 
				case "GuidedTutorial13Id": 
					return "Il y a 2 façons de découvrir une Porte :\n - Jouer 3 cartes de la même couleur consécutivement dans le Labyrinthe.\n - Avoir une clé de la couleur correspondante dans votre main lorsqu'une Porte est piochée."; 
				
				case "GuidedTutorial14Id": 
					// The bold tags mark the exact card the step asks the player to use. The text
					// refers to three red cards in the hand, which depends on the tutorial's
					// set-up, so a change to that set-up means editing this wording as well.
					return "Actuellement, vous avez 3 cartes rouge dans votre main. Commencez la partie en placant un <b>soleil rouge</b> dans le Labyrinthe."; 
				case "GuidedTutorial15Id": 
					return "Génial ! Rappelez-vous qu'à chaque fois que vous jouerez une carte, vous en piocherez une automatiquement."; 
				case "GuidedTutorial16Id": 
					return "Il existe une règle d'or à savoir à propos du Labyrinthe. Vous pouvez seulement jouer une carte qui a un symbole différent de celui que vous venez de jouer."; 
				case "GuidedTutorial17Id": 
					return "Par exemple, vous ne pourrez pas jouer votre autre soleil rouge. Vous devez jouer soit une lune, soit une clé."; 
				case "GuidedTutorial18Id": 
					return "Jouez votre <b>lune rouge</b>."; 
				case "GuidedTutorial19Id": 
					return "Il ne vous manque qu'une seule carte pour découvrir une Porte. Jouez votre deuxième <b>soleil rouge</b> !"; 
				case "GuidedTutorial20Id": 
					return "Vous avez découvert une Porte rouge ! La couleur de la Porte que vous découvrez sera toujours la même que les trois dernières cartes que vous avez jouées dans le Labyrinthe."; 
				case "GuidedTutorial21Id": 
					return "Après avoir découvert une Porte, la pioche est mélangée."; 
				
				case "GuidedTutorial22Id": 
					// Two doors in each of four colours gives 2 × 4 = 8, the same eight doors
					// named in MainTopic1DescriptionId and GuidedTutorial12Id.
					return "Il y a 2 Portes de chaque couleur dans le jeu : rouge, bleue, verte, brune."; 
				case "GuidedTutorial23Id": 
					// Once both doors of a colour are found, a three-card series of that colour
					// only shuffles the deck. This pairs with the 2-per-colour count in the entry
					// above.
					return "Une fois que les 2 Portes d'une même couleur sont découvertes, jouer 3 cartes consécutivement de cette couleur occasionnera seulement un brassage de la pioche."; 
				case "GuidedTutorial24Id": 
					return "Tentez de découvrir une autre Porte."; 
				case "GuidedTutorial25Id": 
					return "Bien joué ! Maintenant essayez de découvrir une Porte verte."; 
				case "GuidedTutorial26Id": 
					return "Si vous commencez en jouant la <b>clé verte</b>, vous allez rester bloqué avec 2 soleils vert dans votre main. Essayez en jouant un <b>soleil vert</b> en premier."; 
				
				case "GuidedTutorial27Id": 
					return "Malheur ! Vous avez pioché un cauchemar. Dans le jeu de base d'Onirim, il a seulement un type de carte Songe: Les cauchemars."; 
				case "GuidedTutorial28Id": 
					// GuidedTutorial28Id returns a lone hyphen rather than an empty string, so it
					// has its own case and never falls through to default. GuidedTutorial51Id does
					// the same.
					return "-"; 
				case "GuidedTutorial29Id": 
					return "Il y a 4 façons différentes de traverser un cauchemar."; 
				case "GuidedTutorial30Id": 
					return "Premièrement, vous pouvez défausser toutes les cartes de votre main."; 
				case "GuidedTutorial31Id": 
					return "Deuxièmement, vous pouvez défausser les 5 prochaines cartes de la pioche."; 
				case "GuidedTutorial32Id": 
					return "Troisièmement, si vous avez une clé en main, vous pouvez la défausser."; 
				case "GuidedTutorial33Id": 
					return "Finalement, si vous avez découvert au moins une porte, vous pouvez renvoyer une porte dans les Limbes."; 
				case "GuidedTutorial34Id": 
					return "Les Limbes sont un espace temporaire pour les cartes qui seront remélangées dans la pioche à la fin du tour."; 
				case "GuidedTutorial35Id": 
					return "Utilisez cette <b>clé bleue</b> pour vous débarrasser de ce cauchemar !"; 
				case "GuidedTutorial36Id": 
					// This step and the two after it describe confirming a nightmare option by
					// selecting a highlighted area. The keys are sequential, so the steps read in
					// numeric order.
					return "Une fois que vous avez choisi une des 4 options, vous devez confirmer votre choix en sélectionnant la zone en surbrillance."; 
				case "GuidedTutorial37Id": 
					return "Sélectionnez la troisième option (clé) puis sélectionnez la <b>clé bleue</b> afin de vous débarrassez de ce cauchemar."; 
				case "GuidedTutorial38Id": 
					return "Une fois le cauchemar résolu, vous piocherez automatiquement des cartes jusqu'à ce que votre main soit pleine de cartes Lieu."; 
				
				case "GuidedTutorial39Id": 
					return "Quand vous piochez une carte Porte, 2 scénarios peuvent se produire."; 
				case "GuidedTutorial40Id": 
					return "Si vous avez une clé dans votre main qui est de la même couleur que la porte, vous pouvez immédiatement la défausser pour débloquer cette porte !"; 
				case "GuidedTutorial41Id": 
					return "Si vous n'avez pas de clé de la même couleur que cette porte, elle sera automatiquement placée dans les Limbes."; 
				case "GuidedTutorial42Id": 
					return "Une fois que votre main est pleine à nouveau, toutes les cartes dans les Limbes sont remélangées dans la pioche."; 
				case "GuidedTutorial43Id": 
					// The 10 nightmares mentioned here match the 10 Songe cards counted in
					// MainTopic2DescriptionId, since nightmares are the only Songe type in the
					// base game.
					return "Dans le jeu de base il y aura 10 cauchemars mélangés dans la pioche à chaque partie. Vous pouvez voir combien il en reste dans la pioche ici."; 
				case "GuidedTutorial44Id": 
					return "Jouez le <b>soleil vert</b> pour découvrir votre troisième Porte."; 
				case "GuidedTutorial45Id":
					return "N'oubliez pas que jouer une quatrième ou une cinquième carte de suite dans le Labyrinthe ne fera rien."; 
				case "GuidedTutorial46Id": 
					// Worked through: playing red cards 1–3 finds a door, red 4 and red 5 do
					// nothing, and red 6 completes the second series and finds another door. The
					// parenthesis adds that this only happens while a door of that colour remains.
					return "Par contre, jouer une sixième carte de la même couleur engendrerait une seconde découverte de Porte (si les 2 Portes de cette couleur n'ont pas déjà été découvertes)."; 
				case "GuidedTutorial47Id": 
					return "Maintenant vous avez 3 cartes bleue dans les mains. Pour pouvoir toutes les jouer vous devez commencer la suite par un soleil. Utilisez cette <b>lune rouge</b> pour faire une transition."; 
				case "GuidedTutorial48Id": 
					return "Découvrez une Porte bleue."; 
				
				case "GuidedTutorial49Id":
					return "La deuxième Porte verte ! Puisque vous avez une <b>clé verte</b> en main, vous pouvez découvrir la Porte à l'instant !"; 
				case "GuidedTutorial50Id": 
					// The right-hand drop zone unlocks the door, and GuidedTutorial52Id below says
					// the left-hand zone sends it to limbo instead. The texts name positions on
					// screen, so a change to the layout means changing both.
					return "Pour débloquer la Porte avec votre clé, glissez et relâchez la carte de la Porte sur la zone à droite où se trouve le symbole de clé."; 
				case "GuidedTutorial51Id": 
					return "-"; 
				case "GuidedTutorial52Id":
					return "Si pour une raison quelconque vous ne voulez pas utiliser votre clé, vous pouvez aussi glisser la Porte sur la zone à gauche. Cela placera la Porte dans les Limbes."; 
				case "GuidedTutorial53Id": 
					return "Découvrez une Porte bleue."; 
				
				case "GuidedTutorial54Id": 
					return "Un autre cauchemar…"; 
				case "GuidedTutorial55Id": 
					return "Puisque vous n'avez pas de clé cette fois, résolvez ce cauchemar avec la deuxième option."; 
				case "GuidedTutorial56Id": 
					// Steps 56–60 walk through the option of discarding the top five cards.
					// Location cards go to the discard pile, while door and dream cards go to
					// limbo.
					return "Sélectionnez la deuxième option et défaussez les 5 prochaines cartes de la pioche."; 
				case "GuidedTutorial57Id": 
					return "Sélectionnez la pioche pour confirmer votre choix."; 
				case "GuidedTutorial58Id": 
					return "Toutes les cartes Lieu piochées sont placées dans la défausse."; 
				case "GuidedTutorial59Id": 
					return "Toutes les cartes Porte ou Songe sont placées dans les Limbes."; 
				case "GuidedTutorial60Id": 
					return "Souvenez-vous que les Limbes seront seulement remélangées dans la pioche une fois votre main remplie à nouveau !"; 
				
				case "GuidedTutorial61Id": 
					return "Encore ! Oui, cela peut se produire."; 
				case "GuidedTutorial62Id":
					return "Essayez de résoudre ce cauchemar en utilisant la première option."; 
				case "GuidedTutorial63Id": 
					return "Choisissez la première option et défaussez votre main pour traverser ce cauchemar."; 
				case "GuidedTutorial64Id": 
					return "Sélectionnez votre main pour confirmer ce choix."; 
				case "GuidedTutorial65Id": 
					return "Quand vous choisissez cette option, vous piochez une nouvelle main pleine de cartes Lieu seulement. Cela veut dire que les cartes Porte et Songe seront envoyées dans les Limbes."; 
				case "GuidedTutorial66Id": 
					return "Maintenant il serait préférable de ne pas jouer de carte de votre main puisqu'il vous faut une seule carte bleue pour découvrir cette porte."; 
				case "GuidedTutorial67Id": 
					return "Défaussez n'importe quelle carte sauf la <b>clé verte</b> en la glissant dans la défausse."; 
				case "GuidedTutorial68Id": 
					return "Même si les deux Portes verte sont découvertes, les clés sont puissantes. Conservez-la pour un usage futur."; 
				case "GuidedTutorial69Id": 
					return "Toujours aucune carte bleue ! Défaussez une autre carte."; 
				case "GuidedTutorial70Id": 
					return "Découvrez finalement la première Porte bleue."; 
				
				case "GuidedTutorial71Id": 
					// Five of eight doors at this step follows from the doors the earlier steps
					// have the player unlock. If the tutorial's order changes, this count must be
					// edited by hand.
					return "Excellent ! Avec 5 Portes découvertes sur 8 vous vous rapprochez considérablement de la sortie de ce Labyrinthe."; 
				case "GuidedTutorial72Id": 
					return "Toutefois, il y a encore beaucoup de cauchemars restants dans la pioche. Ceux-ci pourraient compromettre votre objectif."; 
				case "GuidedTutorial73Id": 
					return "Afin d'augmenter vos chances de découvrir les Portes restantes vous pouvez déclencher une Prophétie."; 
				case "GuidedTutorial74Id": 
					return "Pour déclencher une Prophétie vous devez défausser une clé."; 
				case "GuidedTutorial75Id": 
					return "Défaussez votre <b>clé verte</b>."; 
				case "GuidedTutorial76Id": 
					return "Les Prophéties vous permettent de consulter les 5 cartes sur le dessus de la pioche."; 
				case "GuidedTutorial77Id": 
					return "Ensuite vous choisissez une carte qui sera défaussée et réordonnez les cartes restantes comme bon vous semble."; 
				case "GuidedTutorial78Id":
					return "Les cartes Porte ne peuvent être défaussées car cela provoquerait une défaite immédiate. Par contre vous pouvez éliminer des cauchemars ! Comme c'est pratique ;)";
				case "GuidedTutorial79Id": 
					// The order is left to right, with the right-most card discarded.
					// GuidedTutorial81Id relies on this when it tells the player to drag the
					// nightmare all the way right.
					return "Pour finir, les cartes seront piochées dans l'ordre que vous avez décidé, de gauche à droite.\nLa dernière carte à droite sera celle défaussée.";
				case "GuidedTutorial80Id": 
					return "Une fois les cartes ordonnées, il ne vous reste qu'à sélectionner la pioche pour mettre fin à la Prophétie."; 
				case "GuidedTutorial81Id": 
					return "Éliminez ce cauchemar ! Glissez-le complètement à droite et sélectionnez la pioche."; 
				case "GuidedTutorial82Id": 
					return "Jouez ou défaussez une carte."; 
				case "GuidedTutorial83Id": 
					return "À tout moment dans votre partie vous pouvez consulter le contenu de la défausse la sélectionnant."; 
				case "GuidedTutorial84Id": 
					return "Sélectionnez la défausse qui se trouve dans le coin en bas à droite."; 
				case "GuidedTutorial85Id": 
					return "Consulter le contenu de la défausse peut s'avérer fort utile, particulièrement quand il ne reste plus beaucoup de cartes dans la pioche."; 
				case "GuidedTutorial86Id": 
					return "Quand vous avez terminé d'examiner la défausse, sélectionnez la flèche en bas à gauche de la fenêtre."; 
				case "GuidedTutorial87Id": 
					return "Voilà tout ce que vous devez savoir à propos du jeu de base !"; 
				case "GuidedTutorial88Id": 
					return "Rappelez-vous qu'à chaque fois que votre main est pleine vous avez 2 options : jouer ou défausser une carte."; 
				case "GuidedTutorial89Id": 
					return "Pour finir, voici 3 derniers conseils pour vos parties futures !"; 
				case "GuidedTutorial90Id":
					return "Premièrement, n'oubliez pas que les clés sont extrêmement puissantes ! Avec elles, vous pouvez résoudre des cauchemars, découvrir des Portes directement et déclencher des Prophéties !"; 
				case "GuidedTutorial91Id":
					// The numbers are consistent with MainTopic2: 4 colours × (3 keys + 4 moons) =
					// 28, which leaves 30 of the 58 location cards as suns, within the stated 6 to
					// 9 per colour. The bold section name matches MainTopic3TitleId.
					return "Deuxièmement, connaissez combien de copies de chaque sorte de carte il reste dans la pioche. Chaque couleur a 3 clés, 4 lunes et de 6 à 9 soleils. Consultez la section <b>Contenu de la pioche</b> dans le livret de règles pour plus de détails."; 
				case "GuidedTutorial92Id":
					return "Finalement, lors d'une Prophétie, si l'une des cartes révélées est une Porte, vous pouvez la placer en premier pour provoquer un brassage de la pioche."; 
				case "GuidedTutorial93Id": 
					return "Maintenant, échappez-vous de ce Labyrinthe ! Bonne chance !";
					
					
					
				// EXPANSION RULES //
				case "GlyphRulesId":
					// The Glyph expansion rules use GlyphMainTopicNTitleId and
					// GlyphMainTopicNDescriptionId for N from 1 to 5, a separate family of keys
					// from the base-game topics.
					return "Les Glyphes";
					
				case "GlyphMainTopic1TitleId":
					return "Composantes";
				case "GlyphMainTopic1DescriptionId":
					// 8 glyphs + 4 doors = 12, and GlyphMainTopic2DescriptionId raises the win
					// condition to 8 + 4 = 12 doors.
					return "L'extension Les Glyphes contient 12 cartes supplémentaires :\n\n- 8 cartes <b>Glyphe</b>\n- 4 cartes <b>Porte</b>"; 
				case "GlyphMainTopic2TitleId":
					return "Condition de victoire supplémentaire";
				case "GlyphMainTopic2DescriptionId":
					return "Pour gagner, vous devez également débloquer les 4 portes de cette extension en plus des 8 cartes Portes du jeu de base.";
				case "GlyphMainTopic3TitleId":
					return "Déroulement du jeu";
				case "GlyphMainTopic3DescriptionId":
					// This text explains that a glyph has its own symbol, so two glyphs cannot
					// follow each other under the labyrinth rule. Discarding one triggers the
					// incantation described next.
					return "Les cartes Glyphes sont des cartes Lieu. Toutes les règles qui s’appliquent aux cartes Lieu s’appliquent également aux cartes Glyphes. Les cartes Glyphes peuvent être jouées dans une série de trois cartes de même couleur pour aller chercher une carte Porte dans la pioche. Notez qu’elles ont un symbole différent des trois symboles du jeu de base (soleil, lune et clé). Il est bien entendu interdit de jouer deux cartes Glyphe l’une après l’autre dans le labyrinthe.\n\nSi vous décidez de défausser une carte Glyphe de votre main, vous déclenchez une Incantation."; 
				case "GlyphMainTopic4TitleId":
					return "Incantation";
				case "GlyphMainTopic4DescriptionId":
					// The incantation text separates two cases with \n\n: one or more doors among
					// the five revealed cards, or none.
					return "Révélez les 5 premières cartes de la pioche.\n\nSi une ou plusieurs cartes Porte se trouvent parmi ces cinq cartes, déplacez une de ces cartes Porte tout à droite en 5ème position, puis mettez les 4 cartes restantes sous la pioche dans l’ordre de votre choix en validant. La couleur de la carte Porte ne doit pas nécessairement correspondre à celle de la carte Glyphe défaussée.\n\nSi aucune carte Porte ne se trouve parmi ces 5 cartes, remettez-les toutes en dessous de la pioche dans l’ordre de votre choix."; 
				case "GlyphMainTopic5TitleId":
					return "Note";
				case "GlyphMainTopic5DescriptionId":
					return "Les illustrations des cartes Porte sont différentes de celle du jeu de base. Si vous jouez avec l’extension Le Grimoire des Pas perdus, n’en tenez pas compte : seule compte la correspondance de la couleur.";
					
				// WELCOME	
				case "AccountWelcomeTitleId":
					// The account screens start here. GenericButtonOkId and GenericButtonCancelId
					// below are shared button labels, while the other keys here are specific to
					// one screen.
					return "Bienvenue Promeneur des rêves !";
				case "AccountWelcomeMessageNoGlyphId":
					// The NoGlyph variant adds the offer of the free expansion to the plain
					// message in AccountWelcomeMessageId. The two are separate keys, so either can
					// be shown without the other.
					return "Connectez-vous ou créer un compte Nordadex pour obtenir gratuitement la nouvelle extension !";
				case "AccountWelcomeMessageId":
					return "Connectez-vous ou créer un compte Nordadex";
				case "AccountWelcomeCreateButtonId":
					return "Créer un compte";
				case "AccountWelcomeLoginButtonId":
					return "Vous avez déjà un compte ?";
				case "AccountWelcomeOrId":
					return "ou";
				
				// LOGIN	
				case "LoginOrEmailTitleId":
					return "Se connecter";
				case "LoginOrEmailMessageId":
					return "Merci de renseigner votre identifiant ou votre adresse e-mail";
				case "LoginOrEmailPlaceholderId":
					return "Identifiant ou e-mail";
				case "GenericButtonOkId":
					return "OK";
				case "GenericButtonCancelId":
					return "Annuler";
				case "GenericButtonContinueId":
					// GenericButtonContinueId returns the same "OK" as GenericButtonOkId. Because
					// they are separate keys, their wording can later differ without touching any
					// other caller.
					return "OK";
				case "LoginOrEmailCreateButtonId":
					return "Créer un compte";
				
				// PASSWORD	
				case "AccountFoundTitleId":
					return "Entrez votre mot de passe";
				case "AccountFoundMessageId":
					// A space comes before the \n, so the first line keeps a trailing space. This
					// makes no difference to most layouts, but it does count in length checks.
					return "Nous avons trouvé votre compte. \nVeuillez entrer votre mot de passe";
				case "AccountFoundPlaceholderId":
					return "Mot de passe";
				case "AccountFoundResetPasswordId":
					return "Mot de passe oublié ?";
					
					
				// SIGN IN	
				case "LoginSuccessTitleId":
					return "Réussite";
				case "LoginSuccessMessageId":
					return "Vous êtes désormais connecté.";
				case "LoginErrorTitleId":
					return "Erreur";
				case "LoginErrorMessageId":
					// {0} is a composite-format slot. For example, string.Format with this text
					// and "délai dépassé" gives "Impossible de se connecter : délai dépassé".
					// Shown without formatting, the braces appear literally. Any literal brace
					// added to such a string would need doubling for string.Format.
					return "Impossible de se connecter : {0}";
				case "ResetPasswordTitleId":
					return "Mot de passe oublié ?";
				case "ResetPasswordMessageId":
					return "Un email vient de vous être envoyé. Veuillez suivre les instructions pour retrouver votre mot de passe.";
					
				// ERRORS	
				case "AccountNotFoundTitleId":
					// Several error titles return the same "Erreur", each under its own key, so
					// the text of any one title can change without affecting the others.
					return "Erreur";
				case "AccountNotFoundMessageId":
					return "Compte inconnu.";
				case "APIConnectionErrorTitleId":
					return "Erreur";
				case "APIConnectionErrorMessageId":
					return "Impossible de se connecter à Nordadex.net. Veuillez vérifier votre connexion internet et réessayer plus tard.";
				case "LoginEmptyTitleId":
					return "Erreur";
				case "LoginEmptyMessageId":
					return "L'identifiant ne peut pas être vide.";
				case "ResetPasswordErrorTitleId":
					return "Erreur";
				case "ResetPasswordErrorMessageId":
					// This message also carries a {0} slot for the error detail, formatted the
					// same way as LoginErrorMessageId.
					return "L'e-mail ne peut pas être envoyé : {0}";
				
				// API ERROR RESPONSE
				case "APIErrorTitleId":
					// The titles for API responses and for null or timed-out responses all read
					// "Oups". Only the message keys differ, and APIErrorMessageId carries a {0}
					// slot.
					return "Oups";
				case "APIErrorMessageId":
					return "Erreur: {0}";
				
				// API OTHER ERROR
				case "APINullResponseTitleId":
					return "Oups";
				case "APINullResponseId":
					return "Erreur : aucune réponse du serveur !";
				case "APIRequestTimedOutTitleId":
					return "Oups";
				case "APIRequestTimedOutMessageId":
					return "Erreur : demande expirée !";
					
					
				// REGISTRATION	
				case "ShowPasswordId":
					return "Montrer le mot de passe";
				case "CreateAccountTitleId":
					return "Bienvenue !";
				case "CreateAccountEmailId":
					// The \n splits the greeting from the prompt, so the input instruction starts
					// on its own line.
					return "Bienvenue chez Nordadex Digital !\nVeuillez entrer votre e-mail :";
				case "CreateAccountEmailPlaceholderId":
					return "E-mail";
				
				case "CreateAccountPassPlaceholderId":
					return "Mot de passe";
				case "CreateAccountSpamId":
					return "Newsletter (Nouveaux jeux et mises à jour uniquement)";
				case "CreateAccountLoginTitleId":
					return "Création de compte";
				case "CreateAccountLoginMessageId":
					return "Veuillez choisir un identifiant et un mot de passe :";
				case "CreateAccountLoginPlaceholderId":
					return "Identifiant";
				
				// SIGMUP ERRORS	
				case "CreateAccountWrongEmailTitleId":
					return "Erreur";
				case "CreateAccountWrongEmailMessageId":
					return "Ce n'est pas une adresse e-mail valide.";
				case "CreateAccountWrongPasswordTitleId":
					return "Erreur";
				case "CreateAccountWrongPasswordMessageId":
					return "Le mot de passe ne peut être vide.";
				case "AccountCreatedTitleId":
					return "Réussite";
				case "AccountCreatedMessageId":
					// The seven-day deletion is only stated in this text; nothing here enforces or
					// counts it.
					return "Compte créé !\nVeuillez vérifier votre boîte mail et confirmer votre compte, sinon il sera supprimé dans 7 jours.";
				case "AccountNotCreatedTitleId":
					return "Erreur";
				case "AccountNotCreatedMessageId":
					return "Impossible de créer le compte : {0}";
					
				// PROFILE	
				case "OpenEditProfileTitleId":
					return "Modifier votre profil";
				case "OpenEditProfileMessageId":
					// OpenEditProfileMessageId and OpenSupportMessageId return identical
					// sentences. Each stays a separate key so either can be reworded alone.
					return "Cette action va ouvrir une page dans votre navigateur internet. Souhaitez-vous continuer ?";
				case "OpenSupportTitleId":
					return "Support";
				case "OpenSupportMessageId":
					return "Cette action va ouvrir une page dans votre navigateur internet. Souhaitez-vous continuer ?";
				case "AccountResetPasswordId":
					return "Réinitialiser le mot de passe";
				case "AccountEditProfileId":
					return "Modifier votre profil";
				case "AccountSupportProfileId":
					return "Support";
				case "AccountDisconnectProfileId":
					return "Se déconnecter";
					
				// GLYPHS INDICENTIVISE
				case "GlyphsButtonIncentiviseTitleId":
					// The \" escapes produce literal double quotes around the expansion name in
					// the displayed text.
					return "Contenu bloqué";
				case "GlyphsButtonIncentiviseMessageId":
					return "L'extension \"Les Glyphes\" est actuellement verrouillée. Vous pouvez la déverrouiller gratuitement en créant ou en vous connectant à votre compte Nordadex.";
					
				// FIVE LAUNCHES INDICENTIVISE	
				case "5LaunchesIncentiviseTitleId":
					// This key begins with a digit, which is fine for a string case label; it only
					// has to match the caller's spelling exactly.
					return "Contenu gratuit !";
				case "5LaunchesIncentiviseMessageId":
					return "Souhaitez-vous débloquer l'extension \"Les Glyphes\" gratuitement ? Il vous suffit de vous connectez à votre compte Nordadex.";
				
				// NEWSFEED INDICENTIVISE	
				case "NewsFeedIncentiviseMessageId":
					return "Débloquez l'extension \"Les Glyphes\" gratuitement dès à présent !";
				
				// GLYPHS UNLOCKED	
				case "GlyphsUnlockedTitleId":
					return "Félicitations !";
				case "GlyphsUnlockedMessageId":
					return "Vous avez déverrouillé avec succès l'extension \"Les Glyphes\".\nVous pouvez en profiter dès à présent dans le menu Jouer.\n\nJouez bien !";
				case "GlyphsUnlockedConfirmationButtonId":
					return "Fermer";
				
				case "NotificationsId":
					return "Notifications";
				case "GlyphsButtonId":
					return "Nouvelle partie + Les Glyphes";
				
				// FIRST GAME INDICENTIVISE	
				case "FirstGameIncentiviseTitleId":
					return "Contenu bloqué";
				case "FirstGameIncentiviseMessageId":
					// The message is word for word the same as 5LaunchesIncentiviseMessageId,
					// though each has its own key.
					return "Souhaitez-vous débloquer l'extension \"Les Glyphes\" gratuitement ? Il vous suffit de vous connectez à votre compte Nordadex.";

					
				// NOTIFICATIONS
				case "PushPermissionRequestPopupTitleId":
					return "Restez informé !";
				case "PushPermissionRequestPopupMessageId":
					return "Souhaitez-vous recevoir des informations sur les jeux Nordadex et les mises à jour d'Onirim?";
				case "PushPermissionRequestPopupYesId":
					return "Bien sûr !";
				case "PushPermissionRequestPopupNoId":
					return "Plus tard";
					
				// TUTORIAL REMINDER	
				case "TutorialTitleId":
					// TutorialTitleId ("Didacticiel") and the menu's TutorialId ("TUTORIEL") are
					// separate keys with different words. Changing one leaves the other as it is.
					return "Didacticiel";
				case "TutorialMessageId":
					return "Nous vous recommandons fortement de faire le didacticiel avant de commencer à jouer. Voulez-vous lancer le didacticiel maintenant ?";
					
				// RATE US	
				case "RatePopupMessageId":
					return "Si vous avez aimé Onirim et souhaitez avoir plus de contenu, aidez-nous à élargir notre communauté et donnez-nous une bonne note !";
				case "RatePopupYesId":
					return "Avec plaisir !";
				case "RatePopupLaterId":
					return "Plus tard";
				case "RatePopupNeverId":
					return "Non, merci";
					
				// SOCIAL BUTTONS	
				case "FacebookId":
					// The social button labels are brand names returned unchanged. The matching
					// SocialLink keys further down hold web addresses rather than labels.
					return "Facebook";
				case "InstagramId":
					return "Instagram";
				case "TwitterId":
					return "Twitter";
				case "YoutubeId":
					return "YouTube";
					
				// RATE US FINAL
				case "RatePopupTitleId":
					return "Notez Onirim";
					
				// QUIT GAME
				case "QuitGamePopupTitleId":
					return "Quitter";
				case "QuitGamePopupMessageId":
					return "Êtes-vous sûr de vouloir quitter la partie ?";
				case "GenericButtonYesId":
					return "Oui";
				case "GenericButtonNoId":
					return "Non";

					
				// SCORE ATTACK
				case "IngameScoreLabelId":
					// In-game and leaderboard labels. LeaderboardSignInButtonId repeats the "Se
					// connecter" wording of LoginOrEmailTitleId under its own key.
					return "SCORE :";
				case "LeaderboardButtonId":
					return "CLASSEMENTS";
				case "LeaderboardRankId":
					return "Rang";
				case "LeaderboardPlayerId":
					return "Joueur";
				case "LeaderboardGamesId":
					return "Nb. parties";
				case "LeaderboardScoreId":
					return "Score";
				case "LeaderboardSignInMessageId":
					return "Pour accéder aux classements, merci de vous connecter avec votre compte Nordadex.";
				case "LeaderboardSignInButtonId":
					return "Se connecter";
					
				// RESULTS
				case "ResultsCardPoints":
					// The results keys here have no "Id" suffix (ResultsCardPoints, ResultsTime
					// and so on), unlike most keys in this switch. A lookup must use them exactly
					// as written, or it gets the key back.
					return "Score de base";
				case "ResultsCardsLeft":
					return "Bonus de cartes";
				case "ResultsTimeBonus":
					return "Bonus de temps";
				case "ResultsFinalScore":
					return "Score Final";
				case "ResultsBestScore":
					return "Meilleur Score";
				case "ResultsWinRatio":
					return "Ratio de Victoire";
				case "ResultsNewHighscoreId":
					return "Nouveau Meilleur Score";
				case "ResultsPreviousBestId":
					return "Dernier meilleur";
				
				// CROSSROADS
				case "CrossroadsActivateTitleId":
					return "Carrefours et Impasses";
				case "CrossroadsUnlockMessageId":
					// 6 crossroads + 10 dead ends = 16 cards, the same count
					// CrossroadsMainTopic1DescriptionId gives. The plus-one variant is a rule, not
					// a card.
					return "Cette extension introduit de nouveaux types de cartes dans votre deck. Il augmente la quantité de combinaisons possibles avec les cartes Carrefours - des cartes Lieu qui sont de quatre couleurs à la fois. Évitez les Impasses - des cartes qui ne peuvent pas être jouées ou défaussées manuellement. Évoluer dans le Labyrinthe n'a jamais été aussi excitant ! \n\nL'extension comprend :\n- 6 cartes Carrefour\n- 10 cartes Impasse\n- 1 variante de jeu plus difficile";
				case "CrossroadsActivateMessageId":
					return "Activez cette extension pour augmenter la quantité de combinaisons possibles avec les cartes Carrefours - des cartes Lieu qui sont de quatre couleurs à la fois. Évitez les Impasses - des cartes qui ne peuvent pas être jouées ou défaussées manuellement.\n\nL'extension ajoute :\n- 6 cartes Carrefour\n- 10 cartes Impasse\n- 1 variante de jeu plus difficile";
				case "CrossroadsIntersectionToggleId":
					return "Jouer avec le mode de jeu Intersection (plus difficile)";
				
				// GLYPHS
				case "GlyphsActivateTitleId":
					return "Les Glyphes";
				case "GlyphsUnlockMessageId":
					return "Cette extension introduit un nouveau type de cartes dans votre deck. Utilisez les cartes Glyphe pour déclencher des incantations puissantes et déverrouiller instantanément des portes. Ne vous méprenez pas cependant - pour vous échapper du Labyrinthe, vous devrez ouvrir 4 portes supplémentaires. Découvrez dès maintenant et GRATUITEMENT le pouvoir des Glyphes !\n\nL'extension comprend :\n- 8 cartes Glyphe\n- 4 cartes Porte";
				case "GlyphsActivateMessageId":
					return "Activez cette extension et utilisez les cartes Glyphe pour déclencher des incantations puissantes et déverrouiller instantanément des portes: 1 seule porte peut être débloquée par incantation en la plaçant en dernière position. Ne vous méprenez pas cependant - pour vous échapper du Labyrinthe, vous devrez ouvrir 4 portes supplémentaires. \n\nL'extension ajoute :\n- 8 cartes Glyphe\n- 4 cartes Porte";
					
				// PURCHASES
				case "ExpansionUnlockButtonId":
					return "Débloquer";
				case "ExpansionBuyButtonId":
					// The {0} slot takes a price. For example, formatting with "1,99 €" gives
					// "Acheter pour 1,99 €". ExpansionBuyNoPriceButtonId further down returns
					// "Acheter" with no slot.
					return "Acheter pour {0}";
				case "ExpansionActivateButtonId":
					return "Activer";
				case "ExpansionDeactivateButtonId":
					return "Désactiver";
				case "RestorePurchasesButtonId":
					return "Restaurer vos achats";
					
				// RESULTS
				case "PointsWordId":
					// These results words are bare units, "points" and "secondes", suited to
					// follow a number.
					return "points";
				case "ResultsTime":
					return "Temps";
				case "ResultsTimeSec":
					return "secondes";
					
				// INCENTIVISE
				case "IncentiviseCrossroadsPopupTitleId":
					return "Carrefours et Impasses";
				case "IncentiviseCrossroadsPopupMessageId":
					return "Bien joué jeune Promeneur !\nSouhaitez-vous en savoir plus sur l'extension Carrefours et Impasses ?";
					
				// CROSSROADS RULES
				case "CrossroadsRulesId":
					return "Carrefours et Impasses";
				
				case "CrossroadsMainTopic1TitleId":
					return "Composantes";
				case "CrossroadsMainTopic1DescriptionId":
					// The crossroads breakdown adds up: 3 + 2 + 1 = 6 crossroads cards, and adding
					// 10 dead ends gives the 16 cards stated.
					return "L'extension Carrefours et Impasses comprend 16 cartes supplémentaires :\n\n- 6 cartes <b>Carrefours</b> (3 Soleil, 2 Lune, 1 Clé)\n- 10 cartes <b>Impasses</b>"; 
				case "CrossroadsMainTopic2TitleId":
					return "Cartes Carrefours";
				case "CrossroadsMainTopic2DescriptionId":
					return "Les <b>cartes Carrefours</b> sont des cartes Lieu qui sont de quatre couleurs en même temps.\n\nToutes les règles s'appliquant aux cartes Lieu s'appliquent aux cartes Carrefours.\n\n Une carte Carrefour peut être jouée comme première, deuxième ou troisième carte d'une série de 3 cartes de la même couleur afin d'obtenir une carte Porte du deck. La couleur des deux autres cartes Lieu de la série détermine la couleur de la Porte que vous pouvez obtenir.\n\nLorsque vous piochez une carte Porte, quelle que soit sa couleur, vous pouvez vous défausser de la carte Carrefour avec le symbole Clé pour obtenir la carte Porte. ";
				case "CrossroadsMainTopic3TitleId":
					return "Cartes Impasses";
				case "CrossroadsMainTopic3DescriptionId":
					// The dead-end rules use "\n\n-" bullets. The last bullet makes dead ends
					// behave like dream cards for the reveal-five nightmare option.
					return "Les cartes Impasse sont également des cartes Lieu. Elles ont cependant les spécificités suivantes qui les rendent uniques par rapport aux autres cartes Lieu :\n\n- Elles ne peuvent jamais être jouées sur la table (ni dans le Labyrinthe, ni dans la série des Tours).\n\n- Elles ne peuvent pas être défaussées à l'unité : une carte Impasse piochée reste dans votre main jusqu’à la fin de la partie, sauf si vous défaussez toute votre main (en résolvant une carte Cauchemar ou en déclenchant une Échappée - voir la section suivante).\n\n- Si vous décidez, pour résoudre un Cauchemar, de révéler les 5 premières cartes de la pioche, les cartes Impasse se comportent comme des cartes Songe : elles ne sont pas défaussées, mais elles vont dans les Limbes."; 
				case "CrossroadsMainTopic4TitleId":
					return "Déroulement du jeu";
				case "CrossroadsMainTopic4DescriptionId":
					return "Identique à celui du jeu de base, à ce point près : vous avez désormais, lors de la phase 1, une troisième option : l’Échappée.\n\nDéclencher une Échappée : défaussez votre main, puis piochez une nouvelle main de 5 cartes.\n\nDéclencher une échappée est la seule façon de vous débarrasser de votre propre initiative de toutes les cartes Impasse dans votre main. Ces cartes sont alors défaussées."; 
				case "CrossroadsMainTopic5TitleId":
					return "Variante : La Croisée des chemins";
				case "CrossroadsMainTopic5DescriptionId":
					// The Intersection variant described here is the mode toggled by
					// CrossroadsIntersectionToggleId; both keys describe the same harder rule.
					return "Pour une partie plus difficile, jouez avec la règle suivante : une carte Carrefour ne peut être jouée que comme deuxième carte d’une série de trois."; 
				
				
				// ONIVERSE RULES
				case "OniverseRulesId":
					return "La Porte de l'Onivers";
					
				case "OniverseMainTopic1TitleId":
					return "Composantes";
				case "OniverseMainTopic1DescriptionId":
					// 16 inhabitants + 1 door = 17 cards, as the text says.
					// OniverseSubTopic1DescriptionId states that 8 of the 16 are drawn at random
					// for each game.
					return "L'extension la Porte de l'Onivers contient 17 cartes supplémentaires:\n\n- 16 cartes <b>Habitant de l'Onivers</b>\n- 1 carte <b>Porte de l'Onivers</b> ";
				case "OniverseMainTopic2TitleId":
					return "Condition de victoire supplémentaire";
				case "OniverseMainTopic2DescriptionId":
					return "Pour gagner, vous devez désormais avoir la carte Porte de l’Onivers sur la table, en plus des 8 cartes du jeu de base. La carte Porte de l’Onivers est des quatre couleurs à la fois. Ainsi, n’importe quelle série de 3 cartes de la même couleur (peu importe laquelle) permet d’aller la chercher et vous pouvez défausser n’importe quelle clé lorsque vous piochez la carte Porte de l’Onivers.";
				case "OniverseMainTopic3TitleId":
					return "Gameplay";
				case "OniverseMainTopic3DescriptionId":
					return "Identique à celui du jeu de base. Les cartes Habitant sont des cartes Songe. Toutes les règles qui s’appliquent aux cartes Songe s’appliquent aux cartes Habitant à cette exception près : quand vous piochez une carte Habitant, vous pouvez décider de rallier cet Habitant.";
				case "OniverseSubTopic1TitleId":
					// OniverseSubTopic1 sits between MainTopic3 and MainTopic4 in the switch, but
					// its position has no effect, since lookup is by key only. Its title and
					// description both end with a trailing space.
					return "Habitants dans la pioche ";
				case "OniverseSubTopic1DescriptionId":
					return "Parmi les 16 cartes Habitant, 8 sont choisies au hasard et ajoutées à la pioche avant chaque partie. ";
				case "OniverseMainTopic4TitleId":
					return "Rallier un Habitant";
				case "OniverseMainTopic4DescriptionId":
					return "Défaussez une carte de votre main et posez cette carte Habitant devant vous; désormais, une fois durant la partie, vous pourrez utiliser la capacité spéciale de cet Habitant. Si vous ne voulez ou ne pouvez défausser de carte de votre main pour obtenir l’Habitant, défaussez cette carte.";
				case "OniverseMainTopic5TitleId":
					return "Remarques";
				case "OniverseMainTopic5DescriptionId":
					// Remarks as two "-" bullets. The first notes that rallying can leave the hand
					// at three cards or fewer, which is then refilled one card at a time.
					return "- Défausser une carte pour rallier un Habitant vous laissera avec une main de trois cartes, voire moins dans certains cas. Vous complétez toujours votre main en piochant (et résolvant, le cas échéant) une carte après l’autre.\n\n- Si vous jouez avec l’extension Carrefours et Impasses, vous ne pouvez pas défausser une carte Impasse pour rallier une carte Habitant.";
				case "OniverseMainTopic6TitleId":
					return "L’Architecte";
				case "OniverseMainTopic6DescriptionId":
					// Each inhabitant's full rule here has a shorter version under a
					// DenizenXShortInfo key near the end of the switch, and the names appear twice
					// as well. The copies are separate literals, so an edit to one does not reach
					// the other.
					return "Vous pouvez poser deux symboles identiques l’un à la suite de l’autre dans votre labyrinthe. Défaussez l’Architecte.";
				case "OniverseMainTopic7TitleId":
					return "Le Cyclobot";
				case "OniverseMainTopic7DescriptionId":
					return "Échangez une carte Lieu de votre main avec une carte Lieu de la défausse. Défaussez le Cyclobot.";
				case "OniverseMainTopic8TitleId":
					return "Les Écureuils Espions";
				case "OniverseMainTopic8DescriptionId":
					return "Regardez les 5 prochaines cartes de la pioche, et remettez-les au sommet de la pioche dans l’ordre de votre choix. Défaussez les Écureuils espions.";
				case "OniverseMainTopic9TitleId":
					return "Le Harponneur";
				case "OniverseMainTopic9DescriptionId":
					return "Révélez les 5 premières cartes de la pioche, défaussez toutes les cartes Cauchemar qui s’y trouvent, et remettez les cartes restantes au bas de la pioche, dans l’ordre de votre choix. Défaussez le Harponneur (même si vous n’avez révélé aucune carte Cauchemar).";
				case "OniverseMainTopic10TitleId":
					return "L’Oiseau Marteau";
				case "OniverseMainTopic10DescriptionId":
					return "Défaussez de votre rangée « Labyrinthe » la dernière carte posée, ainsi que toutes les cartes de la même couleur jouées immédiatement avant cette carte. Défaussez l’Oiseau Marteau.";
				case "OniverseMainTopic11TitleId":
					return "Le Chaos Chromatique";
				case "OniverseMainTopic11DescriptionId":
					return "Changez la couleur d’une carte Porte. Cela peut être une Porte que vous venez de piocher, une Porte dans la pioche, ou dans un Attrape Rêves. Défaussez le Chaos Chromatique.";
				case "OniverseMainTopic12TitleId":
					return "Le Miroir";
				case "OniverseMainTopic12DescriptionId":
					return "Posez une carte Cauchemar que vous venez de piocher dans les Limbes, sans en appliquer les effets. Défaussez le Miroir.";
				case "OniverseMainTopic13TitleId":
					return "Le Trésorier Repenti";
				case "OniverseMainTopic13DescriptionId":
					// This is the only inhabitant rule with two paragraphs. The second explains
					// that the set-aside card is outside the hand and can be played or discarded
					// in place of a hand card.
					return "Posez une carte de votre main sous le Trésorier Repenti, puis complétez votre main comme si vous l'aviez jouée ou défaussée.\n\nDésormais, cette carte n'est pas considérée comme étant dans votre main (elle n'est pas affectée par les Cauchemars, les Funestes Prémonitoires ou les Échappées), mais vous pouvez la jouer ou la défausser à tout moment au lieu d'utiliser une carte de votre main. Lorsque vous le faites, le Trésorier Repenti est défaussé.";
				
				case "ButtonScoringId":
					return "Classique et Attaque de Score";
				
				case "ContentBaseGameId":
					return "Onirim inclut deux modes de jeu\u00A0: classique et attaque de score.\n\nClassique\nLe mode de jeu original\u00A0; quittez le labyrinthe à votre rythme en utilisant les règles normales.\n\nAttaque de score\nPendant que vous tentez de quitter le labyrinthe, utilisez de multiples stratégies et combos pour marquer un maximum de points. Jouez intelligemment pour atteindre les plus hauts rangs des classements mondiaux.\n\nScore\nSérie de trois cartes\u00A0:\n10\u00A0points par Soleil\n20\u00A0points par Lune\n50\u00A0points par Clé\n\nChaque série subséquente (sans cartes mélangées)\u00A0:\n+100/+200/+300... points\nChaque série subséquente de la même couleur\u00A0:\n+100/+200/+300... points\n\nDébarrer une porte avec une Clé\u00A0: 100\u00A0points\nDéfausser un Cauchemar grâce à une prophétie\u00A0: 200\u00A0points\n\nFin de partie\u00A0: points boni accordés pour les cartes et le temps restants.\nLe bonus de temps débute à 600\u00A0points et est réduit de 0,5\u00A0points par seconde jusqu'à ce qu'il atteigne 0.\nBonus de cartes = cartes restantes / cartes dans la pioche au début du jeu x 7\u00A0600.";
				
				case "ButtonExpansionsId":
					// ButtonExpansionsId returns the scoring-system heading, whatever its key name
					// suggests. It is the text that decides what the button shows.
					return "Système de score";
				
				case "ContentGlyphId":
					// Each expansion's score details are a separate key. For example, a three-card
					// series with one glyph earns 70 extra points by this text, and a door from an
					// incantation earns 200.
					return "Dans le mode Score Attack, vous pouvez obtenir des points supplémentaires pour les actions suivantes :\n\nSérie de 3 cartes :\n70 points par carte Glyphe utilisée\n\nPoints spécifiques aux événements\n200 points par Porte débloquée à l'aide d'une Incantation ";
				
				case "ContentCrossroadsId":
					// The crossroads scoring lists event points and a +30 for the Intersection
					// variant when a crossroads card is in a series.
					return "Dans le mode Score Attack, vous pouvez obtenir des points supplémentaires pour les actions suivantes :\n\nPoints spécifiques aux événements\n150 points par Porte débloquée avec une carte Carrefour Clé\n200 points par carte Impasse défaussée à l'aide d'une Prophétie\n\nVariante : La Croisée des chemins\n\nSérie de 3 cartes :\n30 points supplémentaires si une carte Carrefour est utilisée. ";
					
				// RESTORE PURCHASES
				case "RestorePurchasesSuccessTitleId":
					// The four restore-purchase outcomes (success, failure, nothing found, billing
					// not ready) share one title text but each has its own message key.
					return "Restaurer les achats";
				case "RestorePurchasesSuccessMessageId":
					return "Les achats ont été restaurés avec succès !";
				case "RestorePurchasesFailTitleId":
					return "Restaurer les achats";
				case "RestorePurchasesFailMessageId":
					return "La restauration des achats a échoué.";
				case "RestorePurchasesNothingTitleId":
					return "Restaurer les achats";
				case "RestorePurchasesNothingMessageId":
					return "Aucun achat à restaurer trouvé.";
				case "RestorePurchasesInitTitleId":
					return "Restaurer les achats";
				case "RestorePurchasesInitMessageId":
					return "Le système de facturation n'est pas initialisé.";
					
				// ONIVERSE
				case "OniverseActivateTitleId":
					return "La Porte de l'Onivers";
				case "OniverseUnlockMessageId":
					// The unlock and activate messages describe the same expansion. The unlock
					// text says "8 nouveaux types" and lists 16 inhabitant cards, while the
					// activate text says 8 inhabitants are added; the two fit with
					// OniverseSubTopic1, where 8 of 16 are drawn each game.
					return "Cette extension introduit 8 nouveaux types de cartes plus une carte Porte. Ralliez jusqu'à 8 Habitants pour obtenir des pouvoirs spéciaux. Vous devrez débloquer une nouvelle Porte appellée la Porte de l'Onivers qui est des 4 couleurs à la fois!\n\n L'extension inclut :\n- 16 cartes Habitants de l'Onivers\n- 1 carte Porte de l'Onivers";
				case "OniverseActivateMessageId":
					return "Activez cette extension pour ajouter 8 cartes Habitants de l'Onivers et une Porte supplémentaire. Chaque Habitant a une capacité spéciale que vous pouvez utilisez une seule fois pour vous apporter des options de jeu supplémentaires. Vérifiez bien les règles de chaque carte dans la section règles du jeu dans les options. Vous devrez débloquer une Porte supplémentaire appélée la Porte de l'Onivers qui est des 4 couleurs à la fois.";
				case "ExpansionBuyNoPriceButtonId":
					return "Acheter";
					
					
				// RESOLUTION
				case "ResolutionLabelId":
					return "Résolution";
				case "ResolutionTitleId":
					return "Résolution modifiée";
				case "ResolutionMessageId":
					// The {0} slot receives the countdown. For example, formatting with 15 gives
					// "... restaurée dans 15s.", with no space before the s.
					return "Souhaitez-vous conserver cette résolution ? La précédente résolution sera automatiquement restaurée dans {0}s.";
				case "ResolutionConfirmId":
					return "Confirmer";
				case "ResolutionRestoreId":
					return "Restaurer";
				case "ResolutionFullscreenLabelId":
					return "Plein écran";
				
				// ACHIEVEMENTS
				case "AchievementsButtonId":
					return "SUCCÈS";
				case "AchievementsTotalUnlockedId":
					// Two slots take the unlocked count and the total. Formatting with 3 and 40
					// gives "Débloqué(s) : 3/40", and AchievementsPointsUnlockedId works the same
					// way for points.
					return "Débloqué(s) : {0}/{1}";
				case "AchievementsPointsUnlockedId":
					return "Points : {0}/{1}";
					
					
				// SOCIAL LINKS
				case "SocialLinkFacebookId":
					// These four keys return web addresses rather than display text. Editing them
					// changes where a link points, not any wording.
					return "https://www.facebook.com/RentaBexFR";
				case "SocialLinkTwitterId":
					return "https://twitter.com/nordadex_digitFR/";
				case "SocialLinkInstagramId":
					return "https://www.instagram.com/rentabex/";
				case "SocialLinkYoutubeId":
					return "https://www.youtube.com/rentabex/";
					
				// INCENTIVISE ONIVERSE	
				case "IncentiviseOniversePopupTitleId":
					return "La Porte de l'Onivers";
				case "IncentiviseOniversePopupMessageId":
					return "Bien joué jeune Promeneur ! \nSouhaitez-vous en savoir plus sur l'extension La Porte de l'Onivers ?";
					
				// SHOW ACHIEVEMENTS	
				case "AchievementsGooglePlayId":
					// One label per platform achievement service; only the platform name in each
					// string differs.
					return "Montrer sur Google Play Games";
				case "AchievementsItunesPlayId":
					return "Montrer sur Game Center";
				case "AchievementsSteamId":
					return "Montrer sur Steam";
					
				// ACHIEVEMENTS LIST
				// General
				case "AchTitleTutorial":
					// Achievement keys mix patterns: AchTitleX and AchDescX for most, but
					// AchievTitle1Id and AchievDesc1Id for the first win. Lookups need the exact
					// key.
					return "Commencez à rêver !";
				case "AchDescTutorial":
					return "Complétez le tutoriel.";
				
				// Win the game
				case "AchievTitle1Id":
					return "Le Réveil";
				case "AchievDesc1Id":
					return "Gagnez une 1ère partie.";
				
				// The win-count thresholds are 10, 35 and 80 games for levels 1 to 3, and
				// AchDescLose below states 100 losses. The numbers live only in these literals.
				case "AchTitleWinGamesLvl1":
					return "Rêveur entraîné";
				case "AchDescWinGamesLvl1":
					return "Gagnez 10 parties.";
				case "AchTitleWinGamesLvl2":
					return "Rêveur lucide";
				
				case "AchDescWinGamesLvl2":
					return "Gagnez 35 parties.";
				case "AchTitleWinGamesLvl3":
					return "Maître des rêves";
				case "AchDescWinGamesLvl3":
					return "Gagnez 80 parties.";
				
				case "AchTitleLose":
					return "Prix de consolation";
				case "AchDescLose":
					return "Perdez 100 parties";
				
				case "AchTitleHighscore":
					return "Rêve récurrent";
				case "AchDescHighscore":
					return "Améliorez votre meilleur score.";
				
				// Score Attack
				case "AchTitleScoreLvl1":
					return "Rêveur d'élite";
				case "AchDescScoreLvl1":
					// The score thresholds rise by 1000 per level: 6000, 7000 and 8000. These
					// three descriptions end with a trailing space.
					return "Gagnez une partie en atteignant un score de 6000 points dans le mode Score Attack. ";
				
				case "AchTitleScoreLvl2":
					return "Rêveur célèbre";
				case "AchDescScoreLvl2":
					return "Gagnez une partie en atteignant un score de 7000 points dans le mode Score Attack. ";
				case "AchTitleScoreLvl3":
					return "Rêveur de légende";
				case "AchDescScoreLvl3":
					return "Gagnez une partie en atteignant un score de 8000 points dans le mode Score Attack. ";
					
				// Labyrinth difficulty
				case "AchTitleCombo":
					return "Cycle de rêve";
				case "AchDescCombo":
					// "Séquences" here means three-card series. AchDescCombo counts any three in a
					// row, and AchDescColorCombo counts two of the same colour.
					return "Enchainez 3 séquences de cartes à la suite.";
				
				case "AchTitleColorCombo":
					return "Rêves colorés";
				case "AchDescColorCombo":
					return "Enchainez 2 séquences de cartes de la même couleur.";
				
				// Nightmare diversity
				case "AchTitleNightmareWays":
					return "J'ai tout vu !";
				case "AchDescNightmareWays":
					return "Gagnez une partie après avoir résolu des chauchemars de toutes les manières possibles.";
				
				case "AchTitleTriggerNightmares":
					return "Sommeil paradoxal";
				case "AchDescTriggerNightmares":
					return "Gagnez une partie avec 10 ou plus de Cauchemars déclenchés.";
					
				// Doors ordering
				case "AchTitleAllRedDoors":
					return "Nuit rouge";
				case "AchDescAllRedDoors":
					// The four door-colour achievements share one sentence pattern and differ only
					// in the colour word and its adjective agreement.
					return "Gagnez une partie où vous débloquez toutes les Portes rouges avant les autres.";
				
				case "AchTitleAllGreenDoors":
					return "Main verte";
				case "AchDescAllGreenDoors":
					return "Gagnez une partie où vous débloquez toutes les Portes vertes avant les autres.";
				
				case "AchTitleAllBlueDoors":
					return "Nuit en bleue";
				case "AchDescAllBlueDoors":
					return "Gagnez une partie où vous débloquez toutes les Portes bleues avant les autres.";
				
				case "AchTitleAllBrownDoors":
					return "Comme un livre ouvert";
				case "AchDescAllBrownDoors":
					return "Gagnez une partie où vous débloquez toutes les Portes brunes avant les autres.";
				
				
				case "AchTitleAllColorsFirst":
					return "Poteau rose à la fin de l'arc-en-ciel";
				case "AchDescAllColorsFirst":
					return "Gagnez une partie après avoir d'abord débloqué une seule Porte de chaque couleur.";
					
				// Nightmare resolution
				case "AchTitleSpareCards":
					return "Faire une petite sieste";
				case "AchDescSpareCards":
					// The 15-card threshold is stated only in this literal, and the same goes for
					// the other counts in this section.
					return "Gagnez une partie avec 15 cartes ou plus restantes dans la pioche.";
				
				case "AchTitleResolveOnlyDoors":
					return "Gardien";
				case "AchDescResolveOnlyDoors":
					return "Gagnez une partie où vous n'utilisez que les Portes pour résoudre les Cauchemars.";
					
				// Unlock 8 doors
				case "AchTitleSequencesOnly":
					return "Suivez vos rêves";
				case "AchDescSequencesOnly":
					return "Débloquez toutes les Portes en utilisant uniquement des séquences de 3 cartes.";
				case "AchTitleKeysOnly":
					return "Crochet";
				case "AchDescKeysOnly":
					return "Débloquez toutes les Portes en utilisant uniquement des Clés.";
					
				// Nightmare count
				case "AchTitleFewNightmares":
					return "Faites de beaux rêves";
				case "AchDescFewNightmares":
					// Two nightmare tiers: at most 5 triggered, and none at all. The last of these
					// descriptions has no full stop, unlike its neighbours.
					return "Gagnez une partie sans déclencher plus de 5 Cauchemars.";
				
				case "AchTitleNoNightmares":
					return "Je suis dans le pays des rêves !";
				case "AchDescNoNightmares":
					return "Gagnez une partie sans déclencher un seul Cauchemar.";
					
				// Denizens
				case "AchTitleRecycleLast":
					return "Le dernier de son espèce";
				case "AchDescRecycleLast":
					// The inhabitant achievements name inhabitants with the same titles used by
					// OniverseMainTopic6–13 and DenizenXName, as separate literals.
					return "Après avoir défaussé toutes les cartes d'un type, utilisez le Cyclobot pour en récupérer l'une d'entre elles.";
				case "AchTitleKeepKey":
					return "Gardien des Clés";
				case "AchDescKeepKey":
					return "Ouvrez une porte avec une clé gardée par le Trésorier Repenti.";
				case "AchTitleHammerCards":
					return "Coup de marteau";
				case "AchDescHammerCards":
					return "Défaussez au moins 5 cartes à la suite en utilisant l'Oiseau Marteau.";
				case "AchTitleTreasureUsedAfterTime":
					return "Investissement sur le long terme";
				case "AchDescTreasureUsedAfterTime":
					return "Jouez la carte mise de côté par le Trésorier Repenti après au moins 20 tours.";
				case "AchTitleNoRallies":
					return "Loup solitaire";
				case "AchDescNoRallies":
					return "Gagnez une partie la Porte de l'Onivers sans rallier aucun Habitant.";
				case "AchTitleLastNightmareHarpooned":
					return "Moby Dick";
				case "AchDescLastNightmareHarpooned":
					return "Défaussez le dernier Cauchemar de la pile avec le Harponneur.";
				case "AchTitleNightmaresHarpooned":
					return "Chasseur de gros gibier";
				case "AchDescNightmaresHarpooned":
					return "Défaussez au moins 3 Cauchemars avec un seul Harponneur.";
				case "AchTitleThreeSame":
					return "Jackpot";
				case "AchDescThreeSame":
					return "Débloquez une Porte avec une séquence de 3 cartes du même symbole en utilisant les cartes Architecte.";
				case "AchTitleTwoTreasuresUsed":
					return "Saturation du marché";
				case "AchDescTwoTreasuresUsed":
					return "Jouez 2 cartes mises de côté du Trésorier Repenti.";
				case "AchTitleRecycleCrossroadKey":
					return "Artefact ancien";
				case "AchDescRecycleCrossroadKey":
					return "Utilisez le Cyclobot pour récupérer la Clé Carrefour précédemment défaussée.";
				case "AchTitleCrossroadKeyDoor":
					return "Kaléidoscope";
				case "AchDescCrossroadKeyDoor":
					return "Débloquez la Porte de l'Onivers avec la Clé Carrefour.";
				case "AchTitleIncantationOniverse":
					return "Portail vers l'Onivers";
				case "AchDescIncantationOniverse":
					return "Débloquez la Porte de l'Onivers en utilisant une Incantation.";
				case "AchTitleFewCardsLeftMirror":
					return "Miroir cassé";
				case "AchDescFewCardsLeftMirror":
					return "Utilisez le Miroir pour stopper un Cauchemar en ayant moins de 5 cartes restantes dans la pile. ";
					
				// Incantations
				case "AchTitleFarmPropheciesIncantations":
					return "Sorcier";
				case "AchDescFarmPropheciesIncantations":
					// A single count of 100 covers prophecies and incantations together.
					return "Déclenchez 100 Prophéties et Incantations.";
					
				// Glyphs
				case "AchTitleIncantation":
					return "Adepte des Incantations";
				case "AchDescIncantation":
					return "Débloquez une porte en utilisant une Incantation.";
				case "AchTitleNoGlyphs":
					return "Gardien des Glyphes";
				case "AchDescNoGlyphs":
					return "Gagnez une partie Les Glyphes sans déclencher une seule Incantation";
				case "AchTitlePlayAllGlyphs":
					return "Maître du graffiti";
				case "AchDescPlayAllGlyphs":
					return "Gagnez une partie après avoir posé toute les cartes Glyphe dans le Labyrinthe.";
				case "AchTitleAllDoorsGlyphs":
					return "Maître de l'incantation";
				case "AchDescAllDoorsGlyphs":
					return "Débloquez les 8 Portes d'une partie en utilisant les Incantations.";
				case "AchTitleKeySequenceGlyph":
					return "Homme à tout faire";
				case "AchDescKeySequenceGlyph":
					return "Débloquez 3 Portes de la même coueur en utilisant les Clés, les séquences de 3 cartes et les Incantations.";
					
				// Maintenance
				case "AchTitleFullCombo":
					return "Conception impeccable";
				case "AchDescFullCombo":
					return "Gagnez une partie sans cartes combinées dans le Labyrinthe.";
				case "AchTitleFewCardsFed":
					return "Contrôler vos peurs";
				case "AchDescFewCardsFed":
					// The discard limits are 12 cards at most, or more than 36.
					return "Gagnez une partie en ne défaussant pas plus de 12 cartes lors des Cauchemars.";
				case "AchTitleFeedManyCards":
					return "Carburant pour Cauchemar";
				case "AchDescFeedManyCards":
					return "Gagnez une partie en alimentant les Cauchemars de plus de 36 cartes.";
				case "AchTitleNoDiscards":
					return "Acceptation";
				case "AchDescNoDiscards":
					return "Gagnez une partie sans vous défaussez manuellement d'aucune carte Lieu.";
					
				// Intersection & Dead Ends
				case "AchTitleNoSunOrMoon":
					return "Lieu étrange";
				case "AchDescNoSunOrMoon":
					return "Faites une combinaison de 3 cartes sans utiliser une seule carte Soleil ou Lune.";
				case "AchTitleWinIntersection":
					return "Ça ne m'a pas traversé l'esprit";
				case "AchDescWinIntersection":
					return "Gagnez une partie Carrefours et Impasses avec la variante Intersections sélectionnée.";
				case "AchTitleCrossroadKey":
					return "Passe partout";
				case "AchDescCrossroadKey":
					return "Débloquez une porte avec la carte Carrefour Clé";
				case "AchTitleDiscardNightmaresAndDeadEnds":
					return "Rouleau de progression";
				case "AchDescDiscardNightmaresAndDeadEnds":
					return "Gagnez une partie Carrefours et Impasses après avoir défaussé ou résolu toutes les Impasses et les Cauchemars.";
				case "AchTitleNoEscape":
					return "Pas d'échappatoire";
				case "AchDescNoEscape":
					return "Gagnez une partie Carrefours et Impasses sans jamais déclencher une Echappée.";
				case "AchTitleEscape5DeadEnds":
					return "La grande échappée";
				case "AchDescEscape5DeadEnds":
					// Five dead ends at once is half of the 10 the crossroads expansion adds,
					// according to CrossroadsMainTopic1DescriptionId.
					return "Déclenchez une Echappée pour vous débarassez de 5 catrtes Impasse d'un coup.";
				case "AchTitleSequenceOfCrossroads":
					return "Possibilités sans fin";
				case "AchDescSequenceOfCrossroads":
					return "Débloquez une Porte en utilisant 3 cartes Carrefours.";
				case "AchTitleAllDeadEndsEscaped":
					return "La chasse aux rêves";
				case "AchDescAllDeadEndsEscaped":
					return "Défaussez tous les cartes Impasse en déclenchant uniquement des Echappées et gagnez la partie.";
				case "AchTitleDeadEndsToNightmare":
					return "Combattre le feu avec le feu";
				case "AchDescDeadEndsToNightmare":
					return "Alimentez un Cauchemar avec 4 cartes Impasse.";
				case "AchTitleNextNightmare":
					return "Bring it on";
				case "AchDescNextNightmare":
					return "Gagnez une partie après avoir placé un Cauchemar au-dessus de la pile en utilisant une Prophétie ou les Ecureuils Espions.";
				case "AchTitleChromaticOnDrawn":
					return "Abérration chromatique";
				case "AchDescChromaticOnDrawn":
					return "Utilisez le Chaos Chromatique pour ouvrir une Porte venant d'être tirée avec une Clé.";
					
				// Denizens
				case "AchTitleAllDenizens":
					return "Dream-Team";
				case "AchDescAllDenizens":
					// AchDescMaxDenizens below states 8 inhabitants, the same number that
					// OniverseSubTopic1DescriptionId says go into the deck.
					return "Ralliez et utilisez chaque Habitant au moins 1 fois.";
				case "AchTitleMaxDenizens":
					return "Réunion";
				case "AchDescMaxDenizens":
					return "Gagnez une partie après avoir rallié 8 Habitants.";
				case "AchTitleMirrorSameNightmare":
					return "Salle des miroirs";
				case "AchDescMirrorSameNightmare":
					return "Résolvez le même Cauchemar avec 2 Miroirs.";
				case "AchTitleSquirrelsNightmareReorder":
					return "Tohu-bohu";
				case "AchDescSquirrelsNightmareReorder":
					return "Vermeide einen bevorstehenden Albtraum, indem du die Eichhörnchen-Spione nutzt, um eine Pforte oder Orts-Kartenach vorne zu holen und ein Mischen zu erzwingen.";
					
				// Combined
				case "AchTitleSameFirstLastCard":
					return "Dépliant";
				case "AchDescSameFirstLastCard":
					// This key sits alone under its heading. It has the same title/description
					// pair pattern as the others.
					return "Gagnez un jeu en plaçant une carte identique à la première carte du Labyrinthe.";
					
					
				// STEAM
				case "BoundSteamAccountLabel":
					// Steam account labels. SteamUnlinkErrorTitleId further down returns the
					// shared "Erreur" text.
					return "Identifiant Steam";
				case "UnlinkSteamAccount":
					return "Délier Steam";
					
				case "DenizenArchitectName": 
					// Each inhabitant has a Name key and a short-info key. The short texts
					// condense the longer OniverseMainTopic rules; the Chromatic Chaos one has its
					// own wording about using a series or a key of another colour.
					return "L'Architecte";
				case "DenizenArchitectShortInfo": 
					return "Jouez une carte qui a le même symbole que la dernière carte jouée dans le Labyrinthe.";
				
				case "DenizenCyclobotName": 
					return "Le Cyclobot";
				case "DenizenCyclobotShortInfo": 
					return "Echangez une carte Lieu de votre main avec une carte Lieu de la défausse.";
				
				case "DenizenSquirrelSpiesName": 
					return "Les Écureuils Espions";
				// The short-info keys differ in form as they stand (ShortInfo, InfoShort,
				// ShirtInfo). A lookup must use each exactly, or default returns the key itself.
				case "DenizenSquirrelSpiesShirtInfo": 
					return "Regardez les 5 prochaines cartes de la pioche, et remettez-les au sommet de la pioche dans l’ordre de votre choix.";
				
				case "DenizenHarpoonHunterName":
					return "Le Harponneur";
				case "DenizenHarpoonHunterInfoShort":
					return "Révélez les 5 premières cartes de la pioche, défaussez toutes les cartes Cauchemar, et remettez les cartes restantes au bas de la pioche dans l'ordre de votre choix.";
				
				case "DenizenHammerbirdName": 
					return "L’Oiseau Marteau";
				case "DenizenHammerbirdShortInfo": 
					return "Défaussez de votre rangée « Labyrinthe » la dernière carte posée, ainsi que toutes les cartes de la même couleur jouées immédiatement avant cette carte.";
				
				case "DenizenChromaticChaosName": 
					return "Le Chaos Chromatique";
				case "DenizenChromaticChaosShortInfo": 
					return "Débloquez une Porte en utilisant une série de 3 cartes Lieu ou une clé d'une couleur différente de la Porte qui vient d'être tirée.";
				
				case "DenizenMirrorName": 
					return "Le Miroir";
				case "DenizenMirrorShortInfo": 
					return "Posez une carte Cauchemar que vous venez de piocher dans les Limbes, sans en appliquer les effets.";
				
				case "DenizenTreasureKeeperName": 
					return "Le Trésorier Repenti";
				case "DenizenTreasureKeeperShortInfo": 
					return "Posez une carte de votre main sous la carte du Trésorier Repenti. Jouez ou défaussez celle-ci à tout moment au lieu d'une carte de votre main.";
				
				case "SteamUnlinkErrorTitleId":
					return "Erreur";
					
				// A plain settings label with no slot; whatever the speed values are, they are not
				// part of this text.
				case "AnimationsSpeedId":
					return "Vitesse des animations";
					
				// Leaderboard filter labels: two modes, then weekly versus all-time. These are
				// kept short, with "Hebdo." abbreviated.
				case "LeaderboardClassicId":
					return "Classique";
				case "LeaderboardScoreAttackId":
					return "Score Attack";
				case "LeaderboardWeekly":
					return "Hebdo.";
				case "LeaderboardAllTime":
					return "Global";

				case "LeaderboardGamesWonId":
					return "Parties gagnées";
					
				// This options label is sentence case, like the other settings labels above.
				case "FPSLimiterId":
					return "Limiter le frame rate";
					
				// The text ends with a colon, so the list of inhabitants is expected to follow it.
				case "DenizensFromDeckTitleId":
					return "Vous avez aperçu les denizens suivants dans la pioche :";
				// Any id without a case, including an empty string, is returned as is, so the
				// lookup never throws and an untranslated key shows on screen verbatim. A null id
				// also lands here and comes back as null.
				default: 
					return id;
			}
		}
		#endregion
	}
}

/*
 * Returns the German text for the game's interface, rulebooks, guided tutorial, account dialogs,
 * expansion screens and achievements by matching a string id against a fixed list of cases. One
 * override, GetString, does all the work with a single switch of case-sensitive, ordinal string
 * comparisons that return literals directly. There is no stored table, cache or mutable state, so
 * instances are interchangeable and lookups can happen in any order. An id the switch does not
 * list falls to the default branch and comes back unchanged. Some values still contain format
 * items, inline bold tags or newline escapes that the displaying code must deal with.
 */
namespace Localization {
	/// <summary>
	/// Derives from DefaultStrings and changes only GetString; nothing else of the base type is
	/// overridden. Because the override never calls base.GetString, an id missing from the German
	/// switch does not pick up whatever text the base class might produce for it; it comes back as
	/// the raw id. Adding a new id to the game therefore means adding a case here too, or German
	/// players see the key itself. The class holds no fields, so one instance can serve every
	/// lookup.
	/// </summary>
	public class GermanStrings : DefaultStrings {
		/// <summary>
		/// Constructing the object only runs the parameterless DefaultStrings constructor that C#
		/// chains in implicitly; no German-specific state is set up, because every lookup is
		/// answered from literals inside GetString.
		/// </summary>
		public GermanStrings() {

		}

		/// <summary>
		/// Resolves an id in a single step: the switch compares id with each case label and returns
		/// the matching literal at once, with no fallback chain. For example, GetString("BackId")
		/// yields the German word for back with its umlaut already in the literal. A null id
		/// matches no label and reaches the default branch, so null is returned, and an empty
		/// string comes back empty. Comparison is exact, so "backid" or "BackId " with a trailing
		/// space is not matched and is echoed back unchanged.
		/// </summary>
		public override string GetString(string id) {
			// C# rejects two case labels with the same constant, so each id can appear only once;
			// to change a translation, edit its existing case rather than adding another. The
			// order of the labels has no effect on which branch runs, so new cases may go anywhere
			// above default. Different ids may return identical text without any conflict, as the
			// several error titles and the two OK buttons below do.
			switch (id) {
				// The main menu and navigation labels are stored in capitals inside the literals
				// themselves. GetString does no case conversion of its own, so whatever casing is
				// written here is exactly what the caller receives and shows.
				case "PlayId":                                return "SPIELEN";
				case "NewGameId":                             return "NEUES SPIEL";
				case "ClassicGameId":                         return "KLASSISCHES SPIEL";
				case "ScoreAttackId":                         return "PUNKTEANGRIFF";
				case "ResumeGameId":                          return "WEITER";
				case "TutorialId":                            return "TUTORIAL";
				case "MoreId":                                return "MEHR";
				case "StatisticsId":                          return "STATISTIKEN";
				case "MoreGamesId":                           return "MEHR SPIELE";
				case "CreditsId":                             return "CREDITS";
				case "RulebooksId":                           return "REGELWERK";
				case "OptionsId":                             return "OPTIONEN";
				case "QuitGameId":                            return "SPIEL BEENDEN";
				case "BackId":                                return "ZURÜCK";
				case "NextId":                                return "NÄCHSTE";
				case "PreviousId":                            return "VORHERIGE";
				case "RestartId":                             return "NEU STARTEN";
				case "QuitToMainId":                          return "HAUPTMENÜ";
				// From here the option labels change to sentence case. The language names that
				// follow are spelled in their own languages rather than in German, so EnglishId
				// returns the English word and GermanId the German one, while LanguageId, the
				// label above them, is German.
				case "LanguageId":                            return "Sprache";
				case "EnglishId":                             return "English";
				case "FrenchId":                              return "Français";
				case "SpanishId":                             return "Español";
				case "ItalianId":                             return "Italiano";
				case "GermanId":                              return "Deutsch";
				// The option labels for loss detection, music and sound are plain text with no
				// format items or markup; each is returned as one short string that needs no
				// further processing by the caller.
				case "LossDetectionId":                       return "Anzeiger aussichtsloses Spiel";
				case "MusicId":                               return "Musik";
				case "SoundId":                               return "Sound";
				// The credit role labels are returned in English exactly as written here, unlike
				// the surrounding German text. Localizing them needs only an edit to these
				// literals, since nothing else in this method depends on their wording.
				case "AuthorId":                              return "Game Design";
				case "ProgrammingAndDesignId":                return "Programming and Design";
				case "GraphicDesignId":                       return "Graphic Design";
				case "DigitalExecutiveProducerId":            return "Digital Executive Producer";
				case "ArtworkId":                             return "Grafik";
				// [version] is a bracketed token, not a composite format item like the {0} used
				// further down, so string.Format leaves it untouched and GetString returns it
				// verbatim. The code that shows this label has to replace the token itself;
				// changing the spelling of the token here changes the exact text that replacement
				// must look for.
				case "VersionId":                             return "Version:[version]";
				// The statistics labels are short nouns; any numbers shown beside them are not
				// part of these strings, since none of them contains a format item to receive a
				// value.
				case "TotalPlayedId":                         return "Gesamte Spiele";
				case "TotalWonId":                            return "Gesamte Siege";
				case "WinningRatioId":                        return "Gewinnquote";
				case "BestRemainingId":                       return "Bestes Restergebnis";
				case "AverageRemainingId":                    return "Durchschnittlicher Rest";
				case "GamesId":                               return "Spiele";
				case "CardsId":                               return "Karten";
				case "ResetId":                               return "Zurücksetzen";
				// The confirmation prompts are whole sentences returned on one line with no
				// newline escapes, so any wrapping on screen is left to the component that
				// displays them.
				case "ResetStatisticsConfirmationId":         return "Bist du sicher, dass du deine Statistiken zurücksetzen möchtest?";
				case "TakingLossWarningId":                   return "Bestehendes Spiel gefunden. Wenn du ein neues Spiel beginnst, zählt dies in deiner Statistik als Niederlage. Trotzdem fortfahren?";
				case "RestartTutorialWarningId":              return "Bist du sicher, dass du das komplette Tutorial erneut starten möchtest?";
				case "YouWonId":                              return "Du hast gewonnen!";
				case "YouLostId":                             return "Du hast verloren...";
				case "BaseGameId":                            return "Basisspiel";
				// The base rulebook comes in numbered pairs, MainTopicNTitleId and
				// MainTopicNDescriptionId for N from 1 to 13, with all titles listed first and the
				// descriptions after. The pairing rests only on the shared number in the id, so
				// renumbering one half without the other would put a heading above the wrong text.
				case "MainTopic1TitleId":                     return "Übersicht";
				case "MainTopic2TitleId":                     return "Bestandteile";
				case "MainTopic3TitleId":                     return "Inhalt des Zugstapels";
				case "MainTopic4TitleId":                     return "Das Labyrinth";
				case "MainTopic5TitleId":                     return "Pforten finden";
				case "MainTopic6TitleId":                     return "Spielzug";
				case "MainTopic7TitleId":                     return "Karten ziehen";
				case "MainTopic8TitleId":                     return "Prophezeiungen";
				case "MainTopic9TitleId":                     return "Albträume";
				case "MainTopic10TitleId":                    return "Der Limbus";
				case "MainTopic11TitleId":                    return "Den Zugstapel mischen";
				case "MainTopic12TitleId":                    return "Der Ablagestapel";
				case "MainTopic13TitleId":                    return "Spielende";
				// Each \n escape is a real newline character in the returned string, and two in a
				// row leave a blank line between paragraphs. Nothing in GetString splits or trims
				// them, so the paragraph layout the player sees follows these escapes exactly.
				case "MainTopic1DescriptionId":               return "Du bist ein Traumwandler, gefangen in einem geheimnisvollen Labyrinth...\nDein Ziel: finde die acht oneirischen Pforten!\n\nOnirim ist ein Solitär-Spiel. Du spielst gegen das Spiel.";
				// The <b> and </b> pairs are ordinary characters inside the string; GetString does
				// not parse them, so they only show as bold where the displaying component
				// understands that markup, and every opening tag must keep its closing tag within
				// the same literal. The card counts here, 58, 8 and 10, add up to the stated total
				// of 76.
				case "MainTopic2DescriptionId":               return "Das Basisspiel beinhaltet 76 Karten:\n\n- 58 <b>Orts</b>-Karten\n- 8 <b>Pforten</b>-Karten\n- 10 <b>Traum</b>-Karten.";
				case "MainTopic3DescriptionId":               return "Hier sind alle Karten des Basisspiels:";
				// The rule text names three symbols; the numbers and symbol names in these
				// descriptions are fixed in the literals and are not read from any game setting,
				// so a rule change elsewhere needs a matching edit here.
				case "MainTopic4DescriptionId":               return "Das ist dein zu erstellendes <b>Labyrinth</b>. Jedes Mal, wenn du eine Karte spielst, wird diese Karte am Ende des <b>Labyrinths</b> platziert.\nDabei gibt es eine goldene Regel: die gespielte Karte darf nicht das gleiche Symbol haben wie die vorher gespielte Karte.\nEs gibt drei Symbole: Sonne, Mond und Schlüssel.";
				case "MainTopic5DescriptionId":               return "Hat die gerade gespielte Karte die gleiche Farbe wie die beiden vorhergehenden, erhältst du eine <b>Pforten</b>-Karte dieser Farbe! Diese <b>Pforten</b>-Karte wird aus dem <b>Zugstapel</b> genommen und der <b>Zugstapel</b> wird gemischt.\n\nWichtig!\nWird eine vierte Karte mit der gleichen Farbe wie die vorherigen gelegt, zählt sie als die erste Karte einer neuen Folge dieser Farbe.";
				case "MainTopic6DescriptionId":               return "Sobald du fünf Karten in der <b>Hand</b> hast, hast du zwei Möglichkeiten: Entweder spielst du eine Karte in das <b>Labyrinth</b> oder du wirfst eine Karte ab.";
				// This description refers to another topic by its number, point 8; renumbering the
				// MainTopic pairs would leave that cross-reference pointing at a different title
				// unless the sentence is edited as well.
				case "MainTopic7DescriptionId":               return "Nachdem du eine Handlung ausgeführt hast, wird automatisch eine Karte vom <b>Zugstapel</b> in deine <b>Hand</b> gezogen.\n- <b>Orts</b>-Karten werden in deiner <b>Hand</b> platziert.\n- <b>Traum</b>-Karten lösen ein Ereignis aus, das eine sofortige Aktion verlangt (Mehr dazu in Punkt 8: Albträume)\n- <b>Pforten</b>-Karten werden sofort auf den <b>Limbus</b> abgelegt, es sei denn, du hast einen Schlüssel der gleichen Farbe in deiner Hand. Trifft dies zu, hast du die CHANCE, die <b>Pforte</b> sofort zu erkunden, indem du den Schlüssel abwirfst.";
				case "MainTopic8DescriptionId":               return "Wenn du eine Karte mit einem <b>Schlüssel</b>-Symbol abwirfst, erzeugst du eine <b>Prophezeiung</b>.\nWährend einer <b>Prophezeiung</b>, siehst du dir die oberen fünf Karten des <b>Zugstapels</b> an, sortierst sie, wirfst eine von ihnen ab und legst die verbleibenden vier Karten oben auf den <b>Zugstapel</b> zurück.";
				case "MainTopic9DescriptionId":               return "Wenn du eine <b>Albtraum</b>-Karte ziehst, musst du dich für eine der folgenden vier Möglichkeiten entscheiden:\n- Wirf deine gesamte <b>Hand</b> ab und ziehe fünf <b>Orts</b>-Karten vom <b>Zugstapel</b>. <b>Pforten</b>- und <b>Traum</b>-Karten werden auf den <b>Limbus</b> abgelegt.\n- Ziehe die oberen fünf Karten vom <b>Zugstapel</b>: wirf alle diese Karten ab, außer <b>Pforten</b>- und <b>Traum</b>-Karten, diese werden auf den <b>Limbus</b> gelegt.\n- Wirf eine <b>Schlüssel</b>-Karte aus deiner <b>Hand</b> ab.\n- Lege eine deiner entdeckten <b>Pforten</b>-Karten auf den <b>Limbus</b>.";
				case "MainTopic10DescriptionId":              return "Der <b>Limbus</b> ist ein vorübergehender Platz für Karten, die am Ende eines Zuges wieder in den <b>Zugstapel</b> gemischt werden.";
				case "MainTopic11DescriptionId":              return "Der <b>Zugstapel</b> wird gemischt, wenn du beim Platzieren von drei Karten in Folge in das <b>Labyrinth</b> eine <b>Pforte</b> entdeckst ODER wenn sich in deiner <b>Hand</b> nur <b>Orts</b>-Karten befinden, während Karten auf dem <b>Limbus</b> liegen.";
				case "MainTopic12DescriptionId":              return "Der <b>Ablagestapel</b> befindet sich unten rechts im Spiel. Du kannst Karten auf ihn ziehen, um sie abzuwerfen oder ihn anklicken, um seinen Inhalt zu sehen.";
				case "MainTopic13DescriptionId":              return "Sieg\nDu gewinnst, sobald alle acht <b>Pforten</b>-Karten gefunden wurden.\n\nNiederlage\nDu verlierst, wenn du eine Karte ziehen musst, um deine <b>Hand</b> aufzufüllen und keine Karten mehr auf dem <b>Zugstapel</b> vorhanden sind.";
				// Seven subtopic title and description pairs follow, numbered 1 to 7 with titles
				// listed before descriptions, using the same pairing-by-number scheme as the main
				// topics.
				case "SubTopic1TitleId":                      return "Orts-Karten";
				case "SubTopic2TitleId":                      return "Pforten-Karten";
				case "SubTopic3TitleId":                      return "Traum-Karten";
				case "SubTopic4TitleId":                      return "Eine Karte spielen";
				case "SubTopic5TitleId":                      return "Eine Karte abwerfen";
				case "SubTopic6TitleId":                      return "Wichtig";
				case "SubTopic7TitleId":                      return "Sei vorsichtig";
				// Subtopic descriptions use the same <b> markup and \n escapes as the main topics
				// and need the same handling by whatever displays them.
				case "SubTopic1DescriptionId":                return "Die <b>Orte</b> sind die magischen Räume des <b>Labyrinths</b>, die du bei deiner Suche nach den acht oneirischen <b>Pforten</b> erkunden wirst.\nDas sind die Karten, die du in deiner <b>Hand</b> haben wirst. Du solltest sie geschickt spielen und abwerfen, um die <b>Pforten</b>-Karten zu erhalten.";
				case "SubTopic2DescriptionId":                return "Die acht oneirischen <b>Pforten</b> sind Gegenstand deiner Suche: das Öffnen aller acht <b>Pforten</b> ist die Voraussetzung zum Gewinnen des Spiels.";
				case "SubTopic3DescriptionId":                return "Die <b>Traum</b>-Karten werden deine Suche auf unterschiedliche Art beeinflussen. Im Basisspiel wirst du bei deiner Suche nur auf eine Art von <b>Traum</b>-Karte stoßen: <b>Albträume</b>.\n\n<b>Albtraum</b>-Karten werden ebenfalls in den Zugstapel gemischt.\nDas Ziehen einer solchen Karte zwingt dich dazu, eine Strafe auszuwählen, die den erfolgreichen Verlauf deines Abenteuers beeinträchtigt.";
				case "SubTopic4DescriptionId":                return "Um eine Karte zu spielen, halte und ziehe sie von deiner <b>Hand</b> in das <b>Labyrinth</b>.";
				case "SubTopic5DescriptionId":                return "Zum Abwerfen einer Karte, halte und ziehe sie von deiner <b>Hand</b> auf den <b>Ablagestapel</b>.";
				case "SubTopic6DescriptionId":                return "Wenn im <b>Zugstapel</b> weniger als fünf Karten vorhanden sind, werden all diese Karten offengelegt. Du musst auch dann noch eine von ihnen abwerfen und die verbleibenden Karten neu ordnen.";
				case "SubTopic7DescriptionId":                return "Wenn alle gezogenen Karten <b>Pforten</b> sind, verlierst du automatisch das Spiel, da vorgeschrieben ist, dass du eine Karte abwerfen musst.";
				// The guided tutorial text is keyed GuidedTutorial1Id through GuidedTutorial93Id
				// with no gaps, one case per step in rising order. A step number with no case
				// would not throw; it would return the id itself, so a skipped step would show its
				// raw key in place of text.
				case "GuidedTutorial1Id":                     return "Du bist ein Traumwandler, gefangen in einem geheimnisvollen Labyrinth...";
				case "GuidedTutorial2Id":                     return "Dein Ziel: finde die acht <b>oneirischen Pforten</b>!";
				case "GuidedTutorial3Id":                     return "Onirim ist ein Solitär-Spiel. Du spielst gegen das Spiel.";
				// Tutorial steps mention fixed counts, such as a hand of five cards here; those
				// numbers live only in the literal and do not follow any game setting, so they
				// must be edited by hand if the rules they describe change.
				case "GuidedTutorial4Id":                     return "Dies ist deine <b>Hand</b>. Sie wird immer fünf Karten enthalten.";
				case "GuidedTutorial5Id":                     return "Jedes Mal, wenn du Karten spielst oder abwirfst, wird deine Hand automatisch wieder auf fünf aufgefüllt.";
				case "GuidedTutorial6Id":                     return "Es gibt drei verschiedene Kartenarten im Spiel:\n - <b>Ort</b>\n - <b>Pforte</b>\n - <b>Traum</b>";
				case "GuidedTutorial7Id":                     return "Das ist eine <b>Orts</b>-Karte. Jede Orts-Karte verfügt über eine Farbe und ein Symbol.";
				// A single \n followed by a space-dash line builds a visual list inside one
				// string; two colours share one line here, so the layout depends on the exact
				// spacing in the literal.
				case "GuidedTutorial8Id":                     return "Die Orts-Karten können vier verschiedene Farben haben:\n - <b>Rot</b> - <b>Grün</b>\n - <b>Blau</b> - <b>Braun</b>\n\nUnd sie haben drei unterschiedliche Symbole:\n - <b>Sonne</b> - <b>Mond</b>\n - <b>Schlüssel</b>";
				case "GuidedTutorial9Id":                     return "Dies ist der <b>Zugstapel</b>. Von hier werden deine Karten gezogen. Sobald der Zugstapel alle ist, verlierst du das Spiel!";
				case "GuidedTutorial10Id":                    return "Dies ist das <b>Labyrinth</b>. Hierhin wirst du Orts-Karten spielen, um die oneirischen Pforten zu finden.";
				case "GuidedTutorial11Id":                    return "Dies ist der <b>Ablagestapel</b>. Hier legst du die Karten ab, die du nicht spielen möchtest.";
				case "GuidedTutorial12Id":                    return "Dies sind die acht <b>oneirischen Pforten</b>. Finde alle acht und du entkommst dem Labyrinth und gewinnst das Spiel!";
				case "GuidedTutorial13Id":                    return "Es gibt zwei Wege, um eine oneirische Pforte zu finden:\n - Spiele drei Karten der gleichen Farbe nacheinander in das Labyrinth.\n - Habe beim Ziehen einer Pforte den Schlüssel der entsprechenden Farbe in deiner Hand.";
				// This step and several after it name a particular card colour and symbol to play,
				// so its wording is tied to one specific sequence of cards; editing it alone,
				// without the step that follows, can leave the instructions out of step with each
				// other.
				case "GuidedTutorial14Id":                    return "Momentan hast du drei rote Karten in deiner Hand. Beginne das Spiel mit dem Spielen einer <b>roten Sonne</b> in das Labyrinth.";
				case "GuidedTutorial15Id":                    return "Großartig! Erinnere dich, dass nach jedem Spielen einer Karte automatisch eine neue vom Zugstapel gezogen wird.";
				case "GuidedTutorial16Id":                    return "Nun gibt es eine <b>goldene Regel</b> bezüglich des Labyrinths: Eine in das Labyrinth gespielte Karte darf nicht das gleiche Symbol wie die vorher gespielte Karte haben.";
				case "GuidedTutorial17Id":                    return "Beispielsweise kannst du jetzt nicht die andere rote Sonne spielen. Du musst entweder einen Mond oder einen Schlüssel spielen.";
				case "GuidedTutorial18Id":                    return "Spiele die <b>rote Mond</b>-Karte.";
				case "GuidedTutorial19Id":                    return "Du brauchst nur noch eine weitere Karte, um eine Pforte zu erhalten. Mache weiter und spiele die zweite <b>rote Sonne</b>!";
				// Steps that react to the player's action, like this one after the third red card,
				// are plain text; the decision of which step to show next is not made here, only
				// the text for each numbered id.
				case "GuidedTutorial20Id":                    return "Du hast eine rote Pforte erhalten! Die Farbe deiner gefundenen Pforte entspricht stets der Farbe der letzten drei Karten, die du im Labyrinth gespielt hast.";
				case "GuidedTutorial21Id":                    return "Nachdem du eine Pforte gefunden hast, wird der Zugstapel neu gemischt.";
				case "GuidedTutorial22Id":                    return "Im Spiel gibt es pro Farbe zwei Pforten: <b>rot</b>, <b>blau</b>, <b>grün</b> und <b>braun</b>.";
				case "GuidedTutorial23Id":                    return "Wurden beide Pforten der gleichen Farbe gefunden, wird beim erneuten Spielen von drei aufeinanderfolgenden Karten dieser Farbe nur der Zugstapel neu gemischt.";
				case "GuidedTutorial24Id":                    return "Suche weiter nach einem Ausweg aus dem Labyrinth, indem du eine weitere Pforte findest.";
				case "GuidedTutorial25Id":                    return "Gut gemacht. Versuche nun, eine grüne Pforte zu finden.";
				case "GuidedTutorial26Id":                    return "Wenn du zuerst den grünen Schlüssel spielst, wirst du dich mit zwei grünen Sonnen in der Hand blockieren. Versuche also, zuerst eine <b>grüne Sonne</b> zu spielen.";
				case "GuidedTutorial27Id":                    return "Oh nein! Du hast einen Albtraum gezogen! Im Basisspiel von Onirim gibt es nur eine Art von Traum-Karten: den Albtraum.";
				case "GuidedTutorial28Id":                    return "-";
				case "GuidedTutorial29Id":                    return "Es gibt vier verschiedene Wege, mit einer Albtraum-Karte umzugehen.";
				case "GuidedTutorial30Id":                    return "Erstens kannst du alle Karten deiner Hand abwerfen.";
				case "GuidedTutorial31Id":                    return "Zweitens kannst du die fünf oberen Karten des Zugstapels abwerfen.";
				case "GuidedTutorial32Id":                    return "Drittens kannst du sie, falls du einen <b>Schlüssel</b> in der Hand hast, abwerfen.";
				case "GuidedTutorial33Id":                    return "Und schließlich kannst du, falls du bereits mindestens eine Tür gefunden hast, diese Tür auf den <b>Limbus</b> geben.";
				case "GuidedTutorial34Id":                    return "Der Limbus ist ein vorübergehender Platz für Karten, die am Ende eines Zuges wieder in den Zugstapel gemischt werden.";
				case "GuidedTutorial35Id":                    return "Nutze den <b>blauen Schlüssel</b>, um den Albtraum loszuwerden!";
				case "GuidedTutorial36Id":                    return "Wenn du eine der vier Optionen ausgewäht hast, musst du deine Auswahl bestätigen, indem du den markierten Bereich auswählst.";
				case "GuidedTutorial37Id":                    return "Wähle die dritte Option aus (Schlüssel), wähle danach den <b>blauen Schlüssel</b>, um den Albtraum loszuwerden.";
				case "GuidedTutorial38Id":                    return "Nach der Auflösung des Albtraums, ziehst du automatisch Karten, bis deine Hand voller Orts-Karten ist.";
				case "GuidedTutorial39Id":                    return "Ziehst du eine Pforte vom Zugstapel, können zwei Dinge geschehen:";
				case "GuidedTutorial40Id":                    return "Hast du einen Schlüssel in der Hand in der gleichen Farbe wie die eben gezogene Karte, darfst du sie sofort abwerfen, um die Pforte zu öffnen!";
				case "GuidedTutorial41Id":                    return "Hast du keinen Schlüssel in der gleichen Farbe wie die Pforte, wird die Pforte automatisch auf den Limbus verschoben.";
				case "GuidedTutorial42Id":                    return "Wenn deine Hand schließlich wieder aufgefüllt ist, werden alle Karten des Limbus in den Zugstapel gemischt.";
				// The count of nightmare cards per game appears here as the literal 10, matching
				// the ten dream cards named in the base components text; both are separate
				// strings, so a change to one is not carried to the other.
				case "GuidedTutorial43Id":                    return "In jedem Spiel befinden sich 10 Albtraum-Karten im Zugstapel. Hier siehst du, wieviele Albträume noch in deinem Zugstapel verbleiben:";
				case "GuidedTutorial44Id":                    return "Spiele die <b>grüne Sonne</b>, um deine dritte oneirische Pforte zu finden.";
				case "GuidedTutorial45Id":                    return "Behalte in Erinnerung, dass das Spielen einer vierten oder fünften Karte der gleichen Farbe nacheinander nichts bewirkt.";
				case "GuidedTutorial46Id":                    return "Jedoch bewirkt das Spielen einer sechsten Karte der gleichen Farbe das Entdecken einer weiteren Pforte (falls noch Pforten dieser Farbe zum Entdecken übrig sind).";
				case "GuidedTutorial47Id":                    return "Nun hast du drei blaue Karten in der Hand, aber um sie alle zu spielen, musst du mit einer Sonne beginnen. Spiele deinen <b>roten Mond</b> als Übergang.";
				case "GuidedTutorial48Id":                    return "Finde die blaue oneirische Pforte.";
				case "GuidedTutorial49Id":                    return "Die zweite grüne Pforte! Da du einen <b>grünen Schlüssel</b> in der Hand hast, kannst du die Pforte direkt öffnen!";
				// Directions such as right and left in the steps around here are written into the
				// text, so a layout in which the areas swap sides would need matching edits in
				// these literals.
				case "GuidedTutorial50Id":                    return "Um die Pforte mit deinem Schlüssel freizuschalten, halte und ziehe die Pforten-Karte nach rechts in den Bereich, wo sich das Schlüssel-Symbol befindet.";
				case "GuidedTutorial51Id":                    return "-";
				case "GuidedTutorial52Id":                    return "Solltest du deinen Schlüssel, aus welchem Grund auch immer, nicht nutzen wollen, kannst du die Pforte auch auf den linken Bereich ziehen. Dadurch wird die Karte auf den Limbus gelegt.";
				case "GuidedTutorial53Id":                    return "Finde die blaue oneirische Pforte.";
				case "GuidedTutorial54Id":                    return "Ein weiterer Albtraum...";
				case "GuidedTutorial55Id":                    return "Da du dieses Mal keinen Schlüssel zur Verfügung hast, entferne den Albtraum mit der zweiten Option (werfe die oberen fünf Karten des Zugstapels ab).";
				case "GuidedTutorial56Id":                    return "Wähle die zweite Option und werfe die oberen fünf Karten des Zugstapels ab.";
				case "GuidedTutorial57Id":                    return "Wähle den Zugstapel aus, um deine Auswahl zu bestätigen.";
				case "GuidedTutorial58Id":                    return "Jede gezogene Orts-Karte wird auf den Ablagestapel abgelegt.";
				case "GuidedTutorial59Id":                    return "Jede gezogene Pforten- oder Traum-Karte wird auf dem Limbus platziert.";
				case "GuidedTutorial60Id":                    return "Erinnere dich, dass die Karten des Limbus nur wieder in den Zugstapel gemischt werden, wenn deine Hand erneut aufgefüllt ist!";
				case "GuidedTutorial61Id":                    return "Schon wieder! Ja, das kann passieren.";
				case "GuidedTutorial62Id":                    return "Versuche den Albtraum mit der ersten Option aufzulösen (wirf alle Karten deiner Hand ab).";
				case "GuidedTutorial63Id":                    return "Wähle die erste Option aus und wirf alle Karten deiner Hand ab, um diesen Albtraum zu überwinden.";
				case "GuidedTutorial64Id":                    return "Wähle deine Hand aus, um deine Auswahl zu bestätigen.";
				case "GuidedTutorial65Id":                    return "Wenn du diese Option auswählst, ziehst du eine neue Hand mit ausschließlich Orts-Karten. Das bedeutet, dass Pforten- und Traum-Karten auf den Limbus abgelegt werden.";
				case "GuidedTutorial66Id":                    return "Nun willst du keine der Karten in deiner Hand spielen, denn du brauchst nur noch eine weitere blaue Karte, um die blaue oneirische Pforte zu bekommen.";
				case "GuidedTutorial67Id":                    return "Wirf eine beliebige Karte, außer den <b>grünen Schlüssel</b> ab, indem du sie auf den Ablagestapel ziehst.";
				case "GuidedTutorial68Id":                    return "Selbst wenn beide grüne Pforten gefunden wurden, sind die Schlüssel bedeutend, hebe sie also für späteren Gebrauch auf.";
				case "GuidedTutorial69Id":                    return "Immer noch keine blaue Karte! Wirf eine andere Karte ab.";
				case "GuidedTutorial70Id":                    return "Endlich! Suche dir die erste blaue Pforte heraus.";
				case "GuidedTutorial71Id":                    return "Exzellent! Mit fünf von acht gefundenen Pforten bist du auf dem besten Weg aus diesem Labyrinth.";
				case "GuidedTutorial72Id":                    return "Trotzdem gibt es noch immer einige Albträume im Zugstapel. Sie könnten deinem Ziel gefährlich werden.";
				case "GuidedTutorial73Id":                    return "Um deine Chancen auf das Finden der verbleibenden Pforten deutlich zu erhöhen, kannst du eine <b>Prophezeiung</b> hervorrufen.";
				case "GuidedTutorial74Id":                    return "Um eine Prophezeiung zu erzeugen, musst du einen Schlüssel abwerfen.";
				case "GuidedTutorial75Id":                    return "Wirf den <b>grünen Schlüssel</b> ab.";
				case "GuidedTutorial76Id":                    return "Prophezeiungen erlauben es dir, die oberen fünf Karten des Zugstapels anzusehen.";
				case "GuidedTutorial77Id":                    return "Wähle nun eine Karte zum Abwerfen aus und ordne die anderen vier Karten an wie du möchtest.";
				case "GuidedTutorial78Id":                    return "Pforten-Karten können nicht abgeworfen werden oder du verlierst das Spiel! Dennoch kannst du auf diese Weise Albträume loswerden!";
				// This step states the sorting convention, that the card dragged furthest right is
				// discarded and the rest are drawn left to right; the text only describes the
				// behaviour and does not define it.
				case "GuidedTutorial79Id":                    return "Die Karte, die du am weitesten nach rechts ziehst, wird abgeworfen. Die verbleibenden Karten werden in der Reihenfolge gezogen, wie du sie anordnest (von links nach rechts).";
				case "GuidedTutorial80Id":                    return "Wenn du mit dem Sortieren fertig bist, klicke auf den Zugstapel, um die Prophezeiung abzuschließen.";
				case "GuidedTutorial81Id":                    return "Mache weiter und wirf den Albtraum ab! (Ziehe die Karte weit nach rechts und wähle dann den Zugstapel aus).";
				case "GuidedTutorial82Id":                    return "Spiele eine Karte oder wirf eine ab.";
				case "GuidedTutorial83Id":                    return "Du kannst jederzeit den Inhalt des Ablagestapels ansehen, indem du auf ihn klickst.";
				case "GuidedTutorial84Id":                    return "Wähle den Ablagestapel in der unteren rechten Ecke aus.";
				case "GuidedTutorial85Id":                    return "Sich den Ablagestapel anzusehen, kann sehr nützlich sein, vor allem dann, wenn nur noch wenige Karten im Zugstapel übrig sind.";
				case "GuidedTutorial86Id":                    return "Wenn du mit dem Durchsehen des Ablagestapels fertig bist, klicke auf den Pfeil unten links, um die Ansicht zu schließen.";
				case "GuidedTutorial87Id":                    return "Das ist alles, was du über das Basisspiel Onirim wissen musst!";
				// The leading asterisk is part of the returned string; GetString does not strip or
				// interpret it.
				case "GuidedTutorial88Id":                    return "*Behalte in Erinnerung, jedes Mal, wenn deine Hand voll ist, hast du zwei Möglichkeiten: Eine Karte spielen oder abwerfen.";
				case "GuidedTutorial89Id":                    return "Hier sind drei abschließende Tipps für zukünftige Spiele:";
				case "GuidedTutorial90Id":                    return "Erstens, vergiss nicht, dass Schlüssel äußerst mächtig sind! Mit Schlüsseln kannst du Albträume verjagen, Türen sofort öffnen und Prophezeiungen hervorrufen!";
				// The step lists three keys and four moons per colour, seven non-sun cards each,
				// 28 across the four colours; with the 58 location cards stated in the components
				// text, that leaves 30 suns for the four colours to share, which fits the
				// six-to-nine range given here.
				case "GuidedTutorial91Id":                    return "Zweitens, achte darauf, wieviele Karten noch im Zugstapel sind! Jede Farbe hat drei Schlüssel, vier Monde und sechs bis neun Sonnen. Schaue für Details auf der Seite <b>Inhalt des Zugstapels</b> des Regelwerks nach.";
				case "GuidedTutorial92Id":                    return "Und abschließend, sollte während einer Prophezeiung eine deiner gezogenen Karten eine Pforte sein, kannst du sie oben auflegen, wenn du deinen Zugstapel mischen musst.";
				case "GuidedTutorial93Id":                    return "Nun liegt es an dir, dem Labyrinth zu entkommen! Viel Glück!";
				// Expansion rulebooks reuse the MainTopicN naming behind a prefix, Glyph,
				// Crossroads or Oniverse, so the same number under two prefixes names unrelated
				// topics. The Glyph topics run from 1 to 5, each title directly followed by its
				// description rather than grouped.
				case "GlyphRulesId":                          return "Die Glyphen";
				case "GlyphMainTopic1TitleId":                return "Bestandteile";
				// The counts listed, 8 glyph cards and 4 gate cards, sum to the 12 extra cards
				// stated in the same sentence.
				case "GlyphMainTopic1DescriptionId":          return "Die Glyphen-Erweiterung enthält 12 zusätzliche Karten:\n\n- 8 <b>Glyphen</b>-Karten\n- 4 <b>Pforten</b>-Karten";
				case "GlyphMainTopic2TitleId":                return "Zusätzliche Siegbedingung";
				case "GlyphMainTopic2DescriptionId":          return "Um das Spiel zu gewinnen, musst du zusätzlich zu den 8 Pforten-Karten des Basisspiels auch die 4 dieser Erweiterung auf dem Tisch haben.";
				case "GlyphMainTopic3TitleId":                return "Spielverlauf";
				// The German quotation marks „ and “ are typographic characters, not the ASCII
				// double quote, so they sit inside the C# literal without any escaping; replacing
				// them with plain double quotes would end the literal early unless each were
				// escaped.
				case "GlyphMainTopic3DescriptionId":          return "Die Glyphen-Karten sind Orts-Karten. Alle Regeln der Orts-Karten gelten auch für sie. Eine Glyphen-Karte kann als Teil einer Serie mit 3 Karten derselben Farbe gespielt werden, um eine Pforten-Karte aus dem Zugstapel zu erhalten. Glyphen-Karten haben ein anderes Symbol als die Karten des Basisspiels (Sonne, Mond, Schlüssel) und wie bei diesen Symbolen ist es verboten, zwei Glyphen-Karten nacheinander in der Labyrinth-Reihe zu spielen.\n\nWenn du dich dafür entscheidest, eine Glyphen-Karte aus deiner Hand abzuwerfen (in Phase 1, „Spiele eine Karte oder wirf eine ab“), löst du eine Beschwörung aus.";
				case "GlyphMainTopic4TitleId":                return "Beschwörung";
				case "GlyphMainTopic4DescriptionId":          return "Ziehe die oberen fünf Karten vom Zugstapel.\n\nWenn mindestens eine Pforten-Karte darunter ist, legst du eine davon in der fünften Position genau richtig und die 4 verbleibenden Karten in beliebiger Reihenfolge unter den Zugstapel. Die Farben der Pforten-Karte und der abgeworfenen Glyphen-Karte müssen nicht übereinstimmen.\n\nWenn keine Pforten-Karte unter den 5 Karten ist, legst du sie alle in beliebiger Reihenfolge unter den Zugstapel.";
				case "GlyphMainTopic5TitleId":                return "Hinweis";
				case "GlyphMainTopic5DescriptionId":          return "Die Pforten-Karten dieser Erweiterung unterscheiden sich von denen des Basisspiels.\nWenn du mit der Erweiterung „Das Buch der Schritte“ spielst, ist das belanglos: Beachte nur die Farbe der Pforten-Karte.";
				// The account dialogs come as title and message pairs, plus separate placeholder
				// texts for input fields and labels for buttons; none of them carry <b> markup,
				// though some messages contain \n line breaks.
				case "AccountWelcomeTitleId":                 return "Willkommen, Traumwandler!";
				case "AccountWelcomeMessageNoGlyphId":        return "Verbinde oder erstelle einen Nordadex-Account und erhalte KOSTENLOS Zugriff auf die neue Erweiterung!";
				case "AccountWelcomeMessageId":               return "Verbinde oder erstelle einen Nordadex-Account";
				case "AccountWelcomeCreateButtonId":          return "Einen Account anlegen";
				case "AccountWelcomeLoginButtonId":           return "Hast du schon einen Account?";
				case "AccountWelcomeOrId":                    return "oder";
				case "LoginOrEmailTitleId":                   return "Anmelden";
				case "LoginOrEmailMessageId":                 return "Bitte gib Benutzernamen oder E-Mail-Adresse ein";
				case "LoginOrEmailPlaceholderId":             return "Benutzername oder E-Mail";
				// GenericButtonContinueId returns the same text as GenericButtonOkId; because they
				// are separate ids, one can be reworded later without touching the other.
				case "GenericButtonOkId":                     return "OK";
				case "GenericButtonCancelId":                 return "Abbrechen";
				case "GenericButtonContinueId":               return "OK";
				case "LoginOrEmailCreateButtonId":            return "Neuen Account anlegen";
				case "AccountFoundTitleId":                   return "Passwort eingeben";
				case "AccountFoundMessageId":                 return "Wir haben deinen Account gefunden.\nBitte gib dein Passwort ein.";
				case "AccountFoundPlaceholderId":             return "Passwort";
				case "AccountFoundResetPasswordId":           return "Passwort vergessen?";
				case "LoginSuccessTitleId":                   return "Erfolg";
				case "LoginSuccessMessageId":                 return "Du hast dich erfolgreich angemeldet.";
				case "LoginErrorTitleId":                     return "Fehler";
				// {0} is a composite format item that the returned string still contains; a caller
				// must fill it, for example string.Format(text, detail), before display.
				// Formatting with no argument for it throws a FormatException, and any literal
				// brace later added to this text would have to be doubled as {{ or }} once it goes
				// through formatting.
				case "LoginErrorMessageId":                   return "Anmeldung nicht möglich: {0}";
				case "ResetPasswordTitleId":                  return "Passwort zurücksetzen?";
				case "ResetPasswordMessageId":                return "Wir haben dir eine E-Mail geschickt. Bitte folge den Anweisungen, um dein Passwort wiederherzustellen.";
				// Several unrelated error dialogs share the same short title text; each keeps its
				// own id, so the titles can diverge by editing one case.
				case "AccountNotFoundTitleId":                return "Fehler";
				case "AccountNotFoundMessageId":              return "Account nicht gefunden.";
				case "APIConnectionErrorTitleId":             return "Fehler";
				case "APIConnectionErrorMessageId":           return "Konnte keine Verbindung mit Nordadex.net herstellen. Prüfe deine Netzwerkverbindung oder versuche es später wieder.";
				case "LoginEmptyTitleId":                     return "Anmeldefehler";
				case "LoginEmptyMessageId":                   return "Du musst einen Benutzername eingegeben.";
				case "ResetPasswordErrorTitleId":             return "Fehler";
				// Like the login error, this message carries a single {0} item and needs one
				// argument from the caller; without formatting, the braces would be shown as
				// typed.
				case "ResetPasswordErrorMessageId":           return "E-Mail konnte nicht verschickt werden: {0}";
				case "APIErrorTitleId":                       return "Hoppla";
				// This message is only a prefix and the {0} item, so the detail supplied by the
				// caller is its whole substance; the timeout and null-response messages beside it
				// have no format items and are complete as returned.
				case "APIErrorMessageId":                     return "Fehler: {0}";
				case "APINullResponseTitleId":                return "Hoppla";
				case "APINullResponseId":                     return "Fehler: Keine Antwort vom Server!";
				case "APIRequestTimedOutTitleId":             return "Hoppla";
				case "APIRequestTimedOutMessageId":           return "Fehler: Zeitüberschreitung bei der Anfrage!";
				case "ShowPasswordId":                        return "Passwort anzeigen";
				case "CreateAccountTitleId":                  return "Willkommen!";
				case "CreateAccountEmailId":                  return "Willkommen bei Nordadex Digital!\nBitte gib deine E-Mail-Adresse ein:";
				case "CreateAccountEmailPlaceholderId":       return "E-Mail";
				case "CreateAccountPassPlaceholderId":        return "Passwort";
				case "CreateAccountSpamId":                   return "Newsletter (nur neue Spiele und Updates)";
				case "CreateAccountLoginTitleId":             return "Einen Account anlegen";
				case "CreateAccountLoginMessageId":           return "Bitte wähle einen Benutzernamen und ein Passwort für deinen Account:";
				case "CreateAccountLoginPlaceholderId":       return "Benutzername";
				case "CreateAccountWrongEmailTitleId":        return "Fehler";
				case "CreateAccountWrongEmailMessageId":      return "Das ist keine gültige E-Mail-Adresse.";
				case "CreateAccountWrongPasswordTitleId":     return "Fehler";
				case "CreateAccountWrongPasswordMessageId":   return "Du musst ein Passwort eingegeben.";
				case "AccountCreatedTitleId":                 return "Erfolg";
				// The seven-day period appears only as text in this literal; it is not derived
				// from any value in this method, so changing the period means editing the
				// sentence.
				case "AccountCreatedMessageId":               return "Account angelegt!\nRufe deine E-Mails ab und bestätige die Anmeldung, sonst wird der Account in 7 Tagen gelöscht.";
				case "AccountNotCreatedTitleId":              return "Fehler";
				// This message also expects exactly one format argument for {0}, supplied by the
				// caller.
				case "AccountNotCreatedMessageId":            return "Account konnte nicht angelegt werden: {0}";
				case "OpenEditProfileTitleId":                return "Profil bearbeiten";
				case "OpenEditProfileMessageId":              return "Die Seite wird in deinem Browser geöffnet. Möchtest du fortfahren?";
				case "OpenSupportTitleId":                    return "Support";
				case "OpenSupportMessageId":                  return "Die Seite wird in deinem Browser geöffnet. Möchtest du fortfahren?";
				case "AccountResetPasswordId":                return "Passwort zurücksetzen";
				case "AccountEditProfileId":                  return "Profil bearbeiten";
				case "AccountSupportProfileId":               return "Support";
				case "AccountDisconnectProfileId":            return "Trennen";
				// The incentive popups each have their own ids even where the wording repeats, as
				// with the first-game and five-launches messages, so each popup's text can be
				// changed separately.
				case "GlyphsButtonIncentiviseTitleId":        return "Inhalt gesperrt";
				case "GlyphsButtonIncentiviseMessageId":      return "Die Glyphen-Erweiterung ist derzeit gesperrt. Du kannst sie kostenlos freischalten, indem du einen Nordadex-Account anlegst oder dich anmeldest.";
				// This id begins with a digit, which is allowed because case labels are string
				// constants, not identifiers; callers must pass exactly this spelling for the
				// lookup to succeed.
				case "5LaunchesIncentiviseTitleId":           return "Freie Inhalte!";
				case "5LaunchesIncentiviseMessageId":         return "Vielleicht möchtest du die Glyphen-Erweiterung kostenlos freischalten? Du musst dich nur bei deinem Nordadex-Account anmelden.";
				case "NewsFeedIncentiviseMessageId":          return "Schalte die Glyphen-Erweiterung jetzt sofort kostenlos frei!";
				case "GlyphsUnlockedTitleId":                 return "Glückwunsch!";
				case "GlyphsUnlockedMessageId":               return "Du hast die Glyphen-Erweiterung freigeschaltet.\nDu kannst sie im Menü „Spielen“ aufrufen.\n\nViel Spaß, Traumwandler!";
				case "GlyphsUnlockedConfirmationButtonId":    return "Schließen";
				case "NotificationsId":                       return "Benachrichtigungen";
				case "GlyphsButtonId":                        return "Neues Spiel + Die Glyphen";
				case "FirstGameIncentiviseTitleId":           return "Inhalt gesperrt";
				case "FirstGameIncentiviseMessageId":         return "Vielleicht möchtest du die Glyphen-Erweiterung kostenlos freischalten? Du musst dich nur bei deinem Nordadex-Account anmelden.";
				// The push permission popup is a title, a message and two answer labels; the
				// answer labels repeat those of the rating popup further down but under separate
				// ids.
				case "PushPermissionRequestPopupTitleId":     return "Bleib auf dem Laufenden!";
				case "PushPermissionRequestPopupMessageId":   return "Möchtest du über Spiele von Nordadex und Onirim-Updates informiert werden?";
				case "PushPermissionRequestPopupYesId":       return "Klar!";
				case "PushPermissionRequestPopupNoId":        return "Später?";
				case "TutorialTitleId":                       return "Tutorial";
				case "TutorialMessageId":                     return "Wir empfehlen, zuerst das Tutorial zu spielen, bevor du direkt mit dem Spiel anfängst. Möchtest du das Tutorial jetzt starten?";
				case "RatePopupMessageId":                    return "Hilf uns beim Vergrößern unserer Community und gib uns eine gute Bewertung, falls dir Onirim gefallen hat und du mehr Inhalte möchtest!";
				case "RatePopupYesId":                        return "Klar!";
				case "RatePopupLaterId":                      return "Später?";
				case "RatePopupNeverId":                      return "Nein danke";
				// The social network names are returned as their usual brand spelling rather than
				// translated.
				case "FacebookId":                            return "Facebook";
				case "InstagramId":                           return "Instagram";
				case "TwitterId":                             return "Twitter";
				case "YoutubeId":                             return "YouTube";
				case "RatePopupTitleId":                      return "Bewerte Onirim";
				case "QuitGamePopupTitleId":                  return "Beenden";
				case "QuitGamePopupMessageId":                return "Möchtest du das Spiel wirklich beenden?";
				case "GenericButtonYesId":                    return "Ja";
				case "GenericButtonNoId":                     return "Nein";
				// The score label ends in a colon, so the number displayed after it is not part of
				// this string; the same holds for the leaderboard column headings that follow.
				case "IngameScoreLabelId":                    return "PUNKTE:";
				case "LeaderboardButtonId":                   return "BESTENLISTEN";
				case "LeaderboardRankId":                     return "Rang";
				case "LeaderboardPlayerId":                   return "Spieler";
				case "LeaderboardGamesId":                    return "Spiele";
				case "LeaderboardScoreId":                    return "Punkte";
				case "LeaderboardSignInMessageId":            return "Melde dich mit deinem Nordadex-Account an, um auf die Bestenlisten zugreifen zu können.";
				case "LeaderboardSignInButtonId":             return "ANMELDEN";
				// Not every id ends in Id: the results labels here and most achievement keys below
				// use bare names, and matching is by exact text, so a caller that adds the suffix
				// gets the key echoed back instead of the label.
				case "ResultsCardPoints":                     return "Grundpunktzahl";
				case "ResultsCardsLeft":                      return "Kartenbonus";
				case "ResultsTimeBonus":                      return "Zeitbonus";
				case "ResultsFinalScore":                     return "Endpunktzahl";
				case "ResultsBestScore":                      return "Beste Punktzahl";
				case "ResultsWinRatio":                       return "Siegesquote";
				case "ResultsNewHighscoreId":                 return "Neuer Rekord";
				case "ResultsPreviousBestId":                 return "Vorheriger Rekord";
				case "CrossroadsActivateTitleId":             return "Kreuzungen und Sackgassen";
				// The contents listed, 6 crossroads cards and 10 dead-end cards, sum to the 16
				// extra cards named in the crossroads rulebook text; both are separate literals,
				// so a change to one count must be copied to the other by hand.
				case "CrossroadsUnlockMessageId":             return "Mit dieser Erweiterung kommen neue Kartentypen in deinen Zugstapel. Sie erhöht die Anzahl möglicher Kombinationen durch Kreuzungen – Orts-Karten, die vier Farben gleichzeitig repräsentieren. Meide Sackgassen, denn diese Karten können nicht selbst gespielt oder abgeworfen werden. Es war noch nie spannender, einen Weg durch das Labyrinth zu finden!\n\nErweiterung beinhaltet:\n- 6 Kreuzungs-Karten\n- 10 Sackgassen-Karten\n- 1 schwierigere Spielvariante";
				case "CrossroadsActivateMessageId":           return "Aktiviere diese Erweiterung, um die Anzahl der möglichen Kombinationen durch Kreuzungen – Orts-Karten, die vier Farben gleichzeitig repräsentieren. Meide Sackgassen, denn diese Karten können nicht selbst gespielt oder abgeworfen werden.\n\nErweiterung beinhaltet:\n- 6 Kreuzungs-Karten\n- 10 Sackgassen-Karten\n- 1 schwierigere Spielvariante";
				// The variant toggle label is independent of the variant's rule text further down;
				// both must be edited if the variant changes.
				case "CrossroadsIntersectionToggleId":        return "Mit Kreuzungsregeln spielen (schwieriger)";
				case "GlyphsActivateTitleId":                 return "Die Glyphen";
				case "GlyphsUnlockMessageId":                 return "Mit dieser Erweiterung kommt ein neuer Kartentyp in deinen Zugstapel. Setze Glyphen-Karten ein, um mächtige Beschwörungen auszulösen und Pforten sofort zu öffnen. Wiege dich aber nicht in Sicherheit, denn um aus dem Labyrinth zu entkommen, musst du 4 Pforten mehr öffnen als zuvor. Entdecke jetzt gleich und KOSTENLOS die Macht der Glyphen!\n\nErweiterung beinhaltet:\n- 8 Glyphen-Karten\n- 4 Pforten-Karten";
				case "GlyphsActivateMessageId":               return "Aktiviere diese Erweiterung, um Glyph-Karten zu benutzen, um kraftvolle Beschwörungen auszulösen und sofort Türen zu entriegeln. Setzen Sie die Tür auf die letzte 5. Wiege dich aber nicht in Sicherheit, denn um aus dem Labyrinth zu entkommen, musst du 4 Pforten mehr öffnen als zuvor.\n\nErweiterung beinhaltet:\n- 8 Glyphen-Karten\n- 4 Pforten-Karten";
				case "ExpansionUnlockButtonId":               return "Freischalten";
				// This button label expects one format argument for {0}, while
				// ExpansionBuyNoPriceButtonId further down has no format item and can be shown as
				// returned.
				case "ExpansionBuyButtonId":                  return "Für {0} kaufen";
				case "ExpansionActivateButtonId":             return "Aktivieren";
				case "ExpansionDeactivateButtonId":           return "Deaktivieren";
				case "RestorePurchasesButtonId":              return "Käufe wiederherstellen";
				case "PointsWordId":                          return "Punkte";
				case "ResultsTime":                           return "Zeit";
				case "ResultsTimeSec":                        return "Sekunden";
				case "IncentiviseCrossroadsPopupTitleId":     return "Kreuzungen und Sackgassen";
				case "IncentiviseCrossroadsPopupMessageId":   return "Ausgezeichnet, du hast Onirim gemeistert, Traumwandler!\nMöchtest du mehr über die Erweiterung „Kreuzungen und Sackgassen“ erfahren?";
				case "CrossroadsRulesId":                     return "Kreuzungen und Sackgassen";
				case "CrossroadsMainTopic1TitleId":           return "Bestandteile";
				// The breakdown in brackets, 3 sun, 2 moon and 1 key, adds up to the 6 crossroads
				// cards listed beside it; the ten dead ends make the total of 16.
				case "CrossroadsMainTopic1DescriptionId":     return "Die Erweiterung „Kreuzungen und Sackgassen“ beinhaltet 16 zusätzliche Karten:\n\n- 6 <b>Kreuzungs</b>-Karten (3 Sonne, 2 Mond, 1 Schlüssel)\n- 10 <b>Sackgassen</b>-Karten";
				case "CrossroadsMainTopic2TitleId":           return "Kreuzungs-Karten";
				case "CrossroadsMainTopic2DescriptionId":     return "Die <b>Kreuzungs-Karten</b> sind Orts-Karten, die vier Farben gleichzeitig repräsentieren.\n\nAlle Regeln, die für Orts-Karten gelten, gelten auch für die Kreuzungs-Karten.\n\nEine Kreuzungs-Karte kann als erste, zweite oder dritte Karte einer Kartenfolge von 3 Karten derselben Farbe gespielt werden, um eine Pforten-Karte aus dem Zugstapel zu erhalten. Die Farbe der beiden anderen Orts-Karten der Kartenfolge bestimmt die Farbe der Pforte, die du erhalten kannst.\n\nWenn du eine Pforten-Karte ziehst, kannst du unabhängig von ihrer Farbe die Schlüssel-Kreuzungs-Karte abwerfen, um die gezogene Pforten-Karte zu erhalten.";
				case "CrossroadsMainTopic3TitleId":           return "Sackgassen-Karten";
				case "CrossroadsMainTopic3DescriptionId":     return "Die Sackgassen-Karten sind Orts-Karten, jedoch mit besonderen Eigenschaften, die sie von anderen Orts-Karten unterscheiden:\n\n- Sie können nie auf dem Tisch gespielt werden.\n\n- Sie können nie „Stück für Stück“ abgeworfen werden: Wenn du eine Sackgassen-Karte ziehst, musst du sie bis zum Ende des Spiels auf der Hand behalten, außer du wirfst deine ganze Hand auf einmal ab (indem du einen Albtraum auflöst oder eine Flucht auslöst – siehe nächster Abschnitt).\n\n- Wenn du eine Albtraum-Karte ziehst und die Strafe wählst, die oberen 5 Karten des Zugstapels zu ziehen, werden die Sackgassen-Karten als Traum-Karten behandelt: Sie werden nicht abgeworfen, sondern auf den Limbus-Stapel gelegt.";
				case "CrossroadsMainTopic4TitleId":           return "Spielverlauf";
				case "CrossroadsMainTopic4DescriptionId":     return "Genauso wie im Basisspiel mit folgender Ausnahme:\n\nIn Phase 1 hast du nun zusätzlich die Möglichkeit, eine <b>Flucht</b> auszulösen.\n\n<b>Flucht</b>: Wirf deine Hand ab und zieh eine Hand mit 5 neuen Karten.\n\nHinweis: Dies ist die einzige Möglichkeit, wie du Sackgassen-Karten in deiner Hand selbst loswerden kannst. Diese Karten werden auf den Ablagestapel gelegt.";
				case "CrossroadsMainTopic5TitleId":           return "Variante: Kreuzungen";
				case "CrossroadsMainTopic5DescriptionId":     return "Um das Spiel schwieriger zu machen, kannst du mit folgender Regel spielen: Kreuzungs-Karten können nur als zweite Karte einer Folge gespielt werden. Natürlich können sie weiterhin abgeworfen werden.";
				case "OniverseRulesId":                       return "Die Pforte zum Oniversum";
				case "OniverseMainTopic1TitleId":             return "Bestandteile";
				// The counts 16 and 1 add up to the 17 extra cards stated in the same sentence.
				case "OniverseMainTopic1DescriptionId":       return "Die Pforte zum Oniversum beinhaltet 17 zusätzliche Karten:\n\n- 16 <b>Bewohner-des-Oniversum</b>-Karten\n- 1 <b>Pforte-zum-Oniversum</b>-Karte";
				case "OniverseMainTopic2TitleId":             return "Zusätzliche Siegbedingung";
				case "OniverseMainTopic2DescriptionId":       return "Um das Spiel zu gewinnen, musst du zusätzlich zu den 8 Pforten-Karten des Basisspiels auch die Pforte-zum-Oniversum-Karte auf dem Tisch haben. Die Pforte-zum-Oniversum-Karte gilt als jede der vier Farben: Eine Serie dreier Karten mit derselben Farbe (egal welche Farbe) in der Labyrinth-Reihe erlaubt es dir, danach zu suchen. Du kannst einen Schlüssel abwerfen, um die Karte zu erhalten, wenn du sie ziehst.";
				case "OniverseMainTopic3TitleId":             return "Spielverlauf";
				case "OniverseMainTopic3DescriptionId":       return "Wie im Basisspiel. Die Bewohner-Karten sind Traum-Karten. Alle Regeln der Traum-Karten gelten auch für Bewohner-Karten, bis auf diese: Ziehst du eine Bewohner-Karte (in Phase 2), musst du dich sofort entscheiden, ob du diesen Bewohner sammeln möchtest.";
				case "OniverseSubTopic1TitleId":              return "Bewohner im Zugstapel";
				// The sentence says 8 of the 16 inhabitant cards are chosen per game; that
				// selection is only described here, not performed.
				case "OniverseSubTopic1DescriptionId":        return "Von den 16 Bewohner-Karten werden 8 zufällig gewählt und vor dem Spiel zum Zugstapel hinzugefügt.";
				case "OniverseMainTopic4TitleId":             return "Einen Bewohner sammeln";
				case "OniverseMainTopic4DescriptionId":       return "Wähle eine Handkarte und wirf sie ab, um die Bewohner-Karte vor dich legen zu dürfen. Ist sie im Spiel, darfst du ihre besondere Fähigkeit nutzen. Du darfst so viele Bewohner-Karten vor dir haben, wie du möchtest.\n\nWenn du nichts abwerfen möchtest (oder kannst), um einen Bewohner zu sammeln, wird er ohne Auswirkungen abgeworfen.";
				case "OniverseMainTopic5TitleId":             return "Hinweis";
				case "OniverseMainTopic5DescriptionId":       return "– Wirfst du eine Karte ab, um eine Bewohner-Karte zu erhalten, bleiben dir 3 Karten (oder weniger) auf deiner Hand: Achte beim Vervollständigen deiner Hand wie immer darauf, eine Karte nach der anderen zu ziehen.\n\n– Spielst du mit der „Kreuzungen und Sackgassen“-Erweiterung darfst du keine Sackgassen-Karte abwerfen, um eine Bewohner-Karte zu sammeln.";
				// The Oniverse rulebook pairs run from 1 to 13 with one extra subtopic pair, and
				// from 6 onward each pair describes one inhabitant whose name reappears in the
				// Denizen ids near the end.
				case "OniverseMainTopic6TitleId":             return "Der Architekt";
				case "OniverseMainTopic6DescriptionId":       return "Du darfst eine Karte mit demselben Symbol wie die zuvor gespielte Karte in der Labyrinth-Reihe spielen. Wirf den Architekten ab.";
				case "OniverseMainTopic7TitleId":             return "Der Zyklobot";
				case "OniverseMainTopic7DescriptionId":       return "Tausche eine Orts-Karte auf deiner Hand gegen eine Orts-Karte vom Ablagestapel. Wirf den Zyklobot ab.";
				case "OniverseMainTopic8TitleId":             return "Die Eichhörnchen-Spione";
				case "OniverseMainTopic8DescriptionId":       return "Sieh dir die oberen 5 Karten des Zugstapels an und lege sie in der Reihenfolge deiner Wahl zurück. Wirf die Eichhörnchen-Spione ab.";
				case "OniverseMainTopic9TitleId":             return "Der Harpunenjäger";
				case "OniverseMainTopic9DescriptionId":       return "Wirf den Harpunenjäger ab, um dir die oberen 5 Karten des Zugstapels anzusehen. Wirf alle Albtraum-Karten unter den aufgedeckten Karten ab und lege die verbleibenden Karten in der Reihenfolge deiner Wahl unter den Zugstapel.";
				case "OniverseMainTopic10TitleId":            return "Der Hammervogel";
				case "OniverseMainTopic10DescriptionId":      return "Wirf die letzte gespielte Karte deiner Labyrinth-Reihe ab, gemeinsam mit allen Karten derselben Farbe, die direkt vor ihr gespielt wurden. Wirf den Hammervogel ab.";
				case "OniverseMainTopic11TitleId":            return "Das chromatische Chaos";
				case "OniverseMainTopic11DescriptionId":      return "Du kannst eine Pforte öffnen, indem du eine Serie dreier Orts-Karten oder einen Schlüssel in einer anderen Farbe als die der Pforte verwendest. Wirf das chromatische Chaos ab.";
				case "OniverseMainTopic12TitleId":            return "Der Spiegel";
				case "OniverseMainTopic12DescriptionId":      return "Lege eine Albtraum-Karte, die du gerade gezogen hast, auf den Limbus-Stapel, ohne sie aufzulösen. Wirf den Spiegel ab.";
				case "OniverseMainTopic13TitleId":            return "Reuiger Schatzhüter";
				case "OniverseMainTopic13DescriptionId":      return "Lege eine Karte aus deiner Hand unter den reuigen Schatzhüter. Deine Hand wird danach aufgefüllt, als hättest du die Karte gespielt oder abgeworfen.\n\nVon nun an ist diese Karte nicht mehr Teil deiner Hand (sie ist nicht von Albträumen, dunklen Vorahnungen oder Flucht betroffen), aber du kannst sie jederzeit statt einer Karte aus deiner Hand spielen oder abwerfen. Tust du dies, wird der reumütige Schatzwächter abgeworfen.";
				case "ButtonScoringId":                       return "Klassisch und Punkteangriff";
				case "ContentBaseGameId":                     return "Es gibt zwei Arten, Onirim zu spielen: Klassisch und Punkteangriff.\n\nKlassisch\nDie ursprüngliche Art zu spielen; entkomme nach den normalen Regeln in deinem eigenen Tempo aus dem Labyrinth.\n\nPunkteangriff\nWende eine Vielzahl von Strategien und Kombinationen an, um möglichst viele Punkte zu erzielen, während du versuchst, aus dem Labyrinth zu entkommen. Spiele schlau, um auf den weltweiten Ranglisten um die höchsten Ränge zu kämpfen.\n\nPunktevergabe\nFolge von 3 Karten:\n10\u00A0Punkte pro Sonne\n20 Punkte pro Mond\n50\u00A0Punkte pro Schlüssel\n\nJede weitere Kartenfolge (keine Karten dazwischen):\n+100/+200/+300 ... Punkte\nJede weitere Kartenfolge der gleichen Farbe:\n+100/+200/+300 ... Punkte\n\nMit Schlüssel freigeschaltete Pforte: 100 Punkte\nEine Albtraum-Karte mit Prophezeiung abwerfen: 200 Punkte\n\nSpielende: Bonuspunkte für verbleibende Zeit und übriggebliebene Karten.\nDer Zeitbonus startet bei 600 Punkten und sinkt um 0,5 Punkte pro Sekunde, bis er 0 erreicht.\nDer Kartenbonus = übriggebliebene Karten / Karten im Stapel beim Start x 7600.";
				case "ButtonExpansionsId":                    return "Punktevergabe";
				// The expansion scoring texts repeat the layout of the base scoring text, with
				// their point values written in as plain numbers.
				case "ContentGlyphId":                        return "Im Punkteangriff-Modus erhältst du zusätzliche Punkte für die folgenden Aktionen.\n\nFolge von 3 Karten:\n70 Punkte pro Glyphe\n\nPunkte für spezielle Ereignisse\n200 Punkte pro mit Beschwörung geöffneter Pforte ";
				case "ContentCrossroadsId":                   return "Im Punkteangriff-Modus erhältst du zusätzliche Punkte für die folgenden Aktionen.\n\nPunkte für spezielle Ereignisse\n150 Punkte pro mit Kreuzungsschlüssel geöffneter Pforte\n200 Punkte pro mit Prophezeiung abgeworfener Sackgasse\n\nVariante „Kreuzungen“\n\nFolge von 3 Karten:\nzusätzlich 30 Punkte, wenn eine Kreuzung gespielt wurde ";
				// The purchase-restore outcomes are four title and message pairs that all share
				// one title text, differing only in the message.
				case "RestorePurchasesSuccessTitleId":        return "Käufe wiederherstellen";
				case "RestorePurchasesSuccessMessageId":      return "Käufe erfolgreich wiederhergestellt!";
				case "RestorePurchasesFailTitleId":           return "Käufe wiederherstellen";
				case "RestorePurchasesFailMessageId":         return "Wiederherstellung der Käufe fehlgeschlagen.";
				case "RestorePurchasesNothingTitleId":        return "Käufe wiederherstellen";
				case "RestorePurchasesNothingMessageId":      return "Keine Einkäufe zur Wiederherstellung gefunden.";
				case "RestorePurchasesInitTitleId":           return "Käufe wiederherstellen";
				case "RestorePurchasesInitMessageId":         return "Abrechnungssystem nicht initialisiert";
				case "OniverseActivateTitleId":               return "Die Pforte zum Oniversum";
				// The unlock and activate messages for this expansion describe the same contents
				// in separate literals, so a change to what the expansion includes has to be
				// carried into both.
				case "OniverseUnlockMessageId":               return "Mit dieser Erweiterung werden 8 neue Kartentypen und eine zusätzliche Pforte eingeführt. Sammle bis zu 8 Bewohner, um zusätzliche Kraft zu erhalten und nutze ihre besonderen Fähigkeiten. Du musst eine weitere Pforte namens Pforte zum Oniversum öffnen, die jede der 4 Farben annehmen kann!\n\nDie Erweiterung beinhaltet:\n- 16 Bewohner-des-Oniversum-Karten\n- 1 Pforte-des-Oniversum-Karte";
				case "OniverseActivateMessageId":             return "Aktiviere diese Erweiterung, um 8 neue Bewohner-Karten und eine zusätzliche Pforte zu erhalten. Jeder Bewohner hat eine besondere Fähigkeit, die du einmal einsetzen kannst und die dir mehr Möglichkeiten bietet. Sieh in den Regeln nach, um ihre Fähigkeiten genau kennenzulernen. Du musst eine weitere Pforte namens Pforte zum Oniversum öffnen, die vielfarbig ist.";
				case "ExpansionBuyNoPriceButtonId":           return "Kaufen";
				case "ResolutionLabelId":                     return "Auflösung";
				case "ResolutionTitleId":                     return "Auflösung geändert";
				case "ResolutionMessageId":                   return "Möchtest du diese Auflösung beibehalten? Die vorhergehende Auflösung wird in {0}\u00A0Sekunden automatisch wiederhergestellt.";
				case "ResolutionConfirmId":                   return "Bestätigen";
				case "ResolutionRestoreId":                   return "Wiederherstellen";
				case "ResolutionFullscreenLabelId":           return "Vollbild";
				case "AchievementsButtonId":                  return "ERFOLGE";
				// Two format items: the first argument lands before the slash and the second after
				// it, so formatting with 12 and 40 gives 12 / 40. Both arguments are needed;
				// supplying only one throws a FormatException. The points line below follows the
				// same pattern.
				case "AchievementsTotalUnlockedId":           return "Freigeschaltet: {0} / {1}";
				case "AchievementsPointsUnlockedId":          return "Punkte: {0} / {1}";
				// These four values are web addresses rather than readable labels, and they are
				// the same whatever the language; translating or reformatting them would change
				// where they lead.
				case "SocialLinkFacebookId":                  return "https://www.facebook.com/rentabex/";
				case "SocialLinkTwitterId":                   return "https://twitter.com/rentabex/";
				case "SocialLinkInstagramId":                 return "https://www.instagram.com/rentabex/";
				case "SocialLinkYoutubeId":                   return "https://www.youtube.com/rentabex/";
				case "IncentiviseOniversePopupTitleId":       return "Die Pforte zum Oniversum";
				case "IncentiviseOniversePopupMessageId":     return "Ausgezeichnet, du hast Onirim gemeistert, Traumwandler!\nVielleicht möchtest du mehr über die Erweiterung „Die Pforte zum Oniversum“ erfahren?";
				// The three platform buttons are separate ids so each store's wording can be set
				// independently.
				case "AchievementsGooglePlayId":              return "Bei Google Play Spiele anzeigen";
				case "AchievementsItunesPlayId":              return "In Game Center anzeigen";
				case "AchievementsSteamId":                   return "Auf Steam anzeigen";
				// Achievement text comes in title and description pairs linked only by a shared
				// suffix after AchTitle and AchDesc, or AchievTitle and AchievDesc for the first
				// win; renaming one half of a pair without the other breaks the match.
				case "AchTitleTutorial":                      return "Träumen wir!";
				case "AchDescTutorial":                       return "Schließe das Tutorial ab.";
				case "AchievTitle1Id":                        return "Aufwachen";
				case "AchievDesc1Id":                         return "Gewinne dein erstes Spiel.";
				case "AchTitleWinGamesLvl1":                  return "Ausgebildeter Träumer";
				// The win thresholds 10, 35 and 80 exist only in these descriptions; they are not
				// read by this method or tied to any value here.
				case "AchDescWinGamesLvl1":                   return "Gewinne 10 Spiele.";
				case "AchTitleWinGamesLvl2":                  return "Klarträumer";
				case "AchDescWinGamesLvl2":                   return "Gewinne 35 Spiele.";
				case "AchTitleWinGamesLvl3":                  return "Traummeister";
				case "AchDescWinGamesLvl3":                   return "Gewinne 80 Spiele.";
				case "AchTitleLose":                          return "Trostpreis";
				case "AchDescLose":                           return "Verliere 100 Spiele.";
				case "AchTitleHighscore":                     return "Wiederkehrender Traum";
				case "AchDescHighscore":                      return "Schlage deinen vorherigen Punkterekord.";
				case "AchTitleScoreLvl1":                     return "Elite-Träumer";
				// The score thresholds 6000, 7000 and 8000 are likewise fixed in the text of each
				// description.
				case "AchDescScoreLvl1":                      return "Gewinne das Spiel mit einer Punktzahl von 6000 im Punkteangriff-Modus. ";
				case "AchTitleScoreLvl2":                     return "Berühmter Träumer";
				case "AchDescScoreLvl2":                      return "Gewinne das Spiel mit einer Punktzahl von 7000 im Punkteangriff-Modus. ";
				case "AchTitleScoreLvl3":                     return "Legendärer Träumer";
				case "AchDescScoreLvl3":                      return "Gewinne das Spiel mit einer Punktzahl von 8000 im Punkteangriff-Modus. ";
				case "AchTitleCombo":                         return "Traumzyklus";
				case "AchDescCombo":                          return "Reihe 3 Kartensequenzen aneinander.";
				case "AchTitleColorCombo":                    return "Bunte Träume";
				case "AchDescColorCombo":                     return "Reihe 2 Kartensequenzen derselben Farbe aneinander.";
				case "AchTitleNightmareWays":                 return "Ich habe alles gesehen";
				case "AchDescNightmareWays":                  return "Gewinne ein Spiel, nachdem du Albträume auf alle möglichen Arten aufgelöst hast.";
				case "AchTitleTriggerNightmares":             return "Paradoxer Schlaf";
				case "AchDescTriggerNightmares":              return "Gewinne ein Spiel mit mindestens 10 ausgelösten Albträumen.";
				case "AchTitleAllRedDoors":                   return "Alarmstufe Rot";
				case "AchDescAllRedDoors":                    return "Gewinne ein Spiel, bei dem du alle roten Pforten vor den anderen freischaltest.";
				case "AchTitleAllGreenDoors":                 return "Ein grüner Daumen";
				case "AchDescAllGreenDoors":                  return "Gewinne ein Spiel, bei dem du alle grünen Pforten vor den anderen freischaltest.";
				case "AchTitleAllBlueDoors":                  return "Ins Blaue";
				case "AchDescAllBlueDoors":                   return "Gewinne ein Spiel, bei dem du alle blauen Pforten vor den anderen freischaltest.";
				case "AchTitleAllBrownDoors":                 return "Wie ein offenes Buch";
				case "AchDescAllBrownDoors":                  return "Gewinne ein Spiel, bei dem du alle braunen Pforten vor den anderen freischaltest.";
				case "AchTitleAllColorsFirst":                return "Goldtopf am Ende des Regenbogens";
				case "AchDescAllColorsFirst":                 return "Gewinne ein Spiel, nachdem du erst nur eine Pforte pro Farbe freigeschaltet hast.";
				case "AchTitleSpareCards":                    return "Ein kleines Nickerchen\u00A0...";
				case "AchDescSpareCards":                     return "Gewinne ein Spiel mit mindestens 15 Karten auf dem Zugstapel.";
				case "AchTitleResolveOnlyDoors":              return "Pförtner";
				case "AchDescResolveOnlyDoors":               return "Gewinne ein Spiel, bei dem du nur Pforten zum Auflösen von Albträumen nutzt.";
				case "AchTitleSequencesOnly":                 return "Traumläufer";
				case "AchDescSequencesOnly":                  return "Schalte alle Pforten nur durch das Kombinieren von Kartensequenzen frei.";
				case "AchTitleKeysOnly":                      return "Dietrich";
				case "AchDescKeysOnly":                       return "Schalte alle Pforten nur mit Schlüsseln frei.";
				case "AchTitleFewNightmares":                 return "Süße Träume";
				case "AchDescFewNightmares":                  return "Gewinne ein Spiel, bei dem du maximal 5 Albträume auslöst.";
				case "AchTitleNoNightmares":                  return "Traumland!";
				case "AchDescNoNightmares":                   return "Gewinne ein Spiel, ohne einen Albtraum auszulösen.";
				case "AchTitleFullCombo":                     return "Makellose Gestaltung";
				case "AchDescFullCombo":                      return "Gewinne ein Spiel ohne nicht zusammenpassende Karten im Spiel.";
				case "AchTitleFewCardsFed":                   return "Hungere deine Ängste aus";
				case "AchDescFewCardsFed":                    return "Gewinne ein Spiel, bei dem du Albträume mit maximal 12 Karten fütterst.";
				case "AchTitleFeedManyCards":                 return "Wachsender Albtraum";
				case "AchDescFeedManyCards":                  return "Gewinne ein Spiel, bei dem du Albträume mit über 36 Karten speist.";
				case "AchTitleNoDiscards":                    return "Akzeptanz";
				case "AchDescNoDiscards":                     return "Gewinne ein Spiel, ohne eine Karte manuell abzuwerfen.";
				// AchTitleAllDoorsGlyphs further down returns the same text as this title; the ids
				// differ, so the switch accepts both and each can be reworded on its own.
				case "AchTitleIncantation":                   return "Beschwörungsmeister";
				case "AchDescIncantation":                    return "Schalte eine Pforte mithilfe einer Beschwörung frei.";
				case "AchTitleFarmPropheciesIncantations":    return "Beschwörer";
				case "AchDescFarmPropheciesIncantations":     return "Löse 100 Prophezeiungen und Beschwörungen aus.";
				case "AchTitleNoGlyphs":                      return "Glyphenhüter";
				case "AchDescNoGlyphs":                       return "Gewinne das Glyphen-Spiel, ohne eine Beschwörung auszulösen.";
				case "AchTitlePlayAllGlyphs":                 return "Graffiti-Meister";
				case "AchDescPlayAllGlyphs":                  return "Gewinne ein Spiel, nachdem du alle Glyphen des Zugstapels in das Labyrinth gelegt hast.";
				case "AchTitleNoSunOrMoon":                   return "Eigenartiger Ort";
				case "AchDescNoSunOrMoon":                    return "Kombiniere 3 Karten, ohne Sonne- und Mond-Karten zu verwenden.";
				case "AchTitleWinIntersection":               return "Kreuz und quer";
				case "AchDescWinIntersection":                return "Gewinne das „Kreuzungen und Sackgassen“-Spiel mit aktivierter Kreuzungsvariante.";
				case "AchTitleCrossroadKey":                  return "Generalschlüssel";
				case "AchDescCrossroadKey":                   return "Schalte eine Pforte mit einem Kreuzungsschlüssel frei.";
				case "AchTitleDiscardNightmaresAndDeadEnds":  return "Flotter Fortschritt";
				case "AchDescDiscardNightmaresAndDeadEnds":   return "Gewinne das „Kreuzungen und Sackgassen“-Spiel, nachdem du alle Sackgassen und Albträume auf dem Zugstapel zerstört hast.";
				case "AchTitleNoEscape":                      return "Kein Entkommen";
				case "AchDescNoEscape":                       return "Gewinne das „Kreuzungen und Sackgassen“-Spiel, ohne auch nur einmal eine Flucht auszulösen.";
				case "AchTitleEscape5DeadEnds":               return "Die Flucht";
				case "AchDescEscape5DeadEnds":                return "Löse eine Flucht aus, um 5 Sackgassen gleichzeitig loszuwerden.";
				case "AchTitleSequenceOfCrossroads":          return "Unendliche Möglichkeiten";
				case "AchDescSequenceOfCrossroads":           return "Schalte eine Pforte mithilfe von 3 Kreuzungskarten frei.";
				case "AchTitleAllDeadEndsEscaped":            return "Deinen Träumen nachjagen";
				case "AchDescAllDeadEndsEscaped":             return "Wirf alle Sackgassen auf dem Zugstapel ab, nur indem du eine Flucht auslöst und das Spiel gewinnen.";
				case "AchTitleDeadEndsToNightmare":           return "Feuer mit Feuer bekämpfen";
				case "AchDescDeadEndsToNightmare":            return "Speise den Albtraum mit 4 Sackgassen-Karten.";
				case "AchTitleNextNightmare":                 return "Zeig, was du kannst!";
				case "AchDescNextNightmare":                  return "Gewinne ein Spiel, nachdem du mit Prophezeiung oder Eichhörnchen-Spionen den Albtraum als nächste Karte im Zugstapel festgelegt hast.";
				case "AchTitleChromaticOnDrawn":              return "Chromatische Anomalie";
				case "AchDescChromaticOnDrawn":               return "Wende das chromatische Chaos bei einer gezogenen Pforte an, um sie sofort mit einem Schlüssel freizuschalten.";
				// The titles and descriptions for the inhabitant achievements refer to the
				// inhabitants by the same names that the rulebook and Denizen ids use.
				case "AchTitleAllDenizens":                   return "Dream-Team";
				case "AchDescAllDenizens":                    return "Sammle und nutze jeden Bewohner mindestens einmal.";
				case "AchTitleMaxDenizens":                   return "Versammlung";
				case "AchDescMaxDenizens":                    return "Gewinne das Spiel, nachdem du 8 Bewohner gesammelt hast.";
				case "AchTitleRecycleLast":                   return "Die letzte ihrer Art";
				case "AchDescRecycleLast":                    return "Nachdem du alle Karten einer Art abgeworfen hast, nutze den Zyklobot, um eine davon zurückzuerhalten.";
				case "AchTitleKeepKey":                       return "Schlüsselhüter";
				case "AchDescKeepKey":                        return "Öffne eine Pforte mit einem Schlüssel des Schatzhüters.";
				case "AchTitleHammerCards":                   return "Hammerzeit";
				case "AchDescHammerCards":                    return "Wirf mindestens 5 Karten in Folge mithilfe des Hammervogels ab.";
				case "AchTitleTreasureUsedAfterTime":         return "Langfristige Investition";
				case "AchDescTreasureUsedAfterTime":          return "Spiele die Karte, die der Schatzhüter bewacht, nach mindestens 20 Runden.";
				case "AchTitleNoRallies":                     return "Einzelgänger";
				case "AchDescNoRallies":                      return "Gewinne das „Pforte zum Oniversum“-Spiel, ohne Bewohner zu sammeln.";
				case "AchTitleLastNightmareHarpooned":        return "Moby Dick";
				case "AchDescLastNightmareHarpooned":         return "Wirf den letzten Albtraum auf dem Zugstapel mit dem Harpunenjäger ab.";
				case "AchTitleNightmaresHarpooned":           return "Großwildjäger";
				case "AchDescNightmaresHarpooned":            return "Wirf mindestens 3 Albträume mit einem einzigen Harpunenjäger ab.";
				case "AchTitleThreeSame":                     return "Jackpot";
				case "AchDescThreeSame":                      return "Schalte einer Pforte mit eine Sequenz von 3 Karten mit demselben Symbol mithilfe des Architekten.";
				case "AchTitleTwoTreasuresUsed":              return "Den Markt überfluten";
				case "AchDescTwoTreasuresUsed":               return "Spiele nacheinander zwei Karten von zwei Schatzhütern.";
				case "AchTitleRecycleCrossroadKey":           return "Altes Artefakt";
				case "AchDescRecycleCrossroadKey":            return "Nutze den Zyklobot, um einen abgeworfenen Kreuzungsschlüssel zurückzuerhalten.";
				case "AchTitleCrossroadKeyDoor":              return "Kaleidoskop";
				case "AchDescCrossroadKeyDoor":               return "Schalte die Pforte zum Oniversum mit dem Kreuzungsschlüssel frei.";
				case "AchTitleIncantationOniverse":           return "Portal zum Oniversum";
				case "AchDescIncantationOniverse":            return "Schalte die Pforte zum Oniversum mithilfe der Beschwörung frei.";
				case "AchTitleFewCardsLeftMirror":            return "Zerbrochener Spiegel";
				case "AchDescFewCardsLeftMirror":             return "Nutze den Spiegel, um den Albtraum aufzuhalten, wenn weniger als 5 Karten auf dem Zugstapel sind.";
				case "AchTitleAllDoorsGlyphs":                return "Beschwörungsmeister";
				case "AchDescAllDoorsGlyphs":                 return "Schalte 8 Pforten in einem einzigen Spiel mit einer Beschwörung frei.";
				case "AchTitleKeySequenceGlyph":              return "Alleskönner";
				case "AchDescKeySequenceGlyph":               return "Schalte 3 Pforten der gleichen Farbe mit einem Schlüssel, einer passenden Sequenz und einer Beschwörung frei.";
				case "AchTitleMirrorSameNightmare":           return "Spiegelhalle";
				case "AchDescMirrorSameNightmare":            return "Löse denselben Albtraum mit 2 Spiegeln auf.";
				case "AchTitleSquirrelsNightmareReorder":     return "Tohuwabohu";
				case "AchDescSquirrelsNightmareReorder":      return "Vermeide einen bevorstehenden Albtraum, indem du die Eichhörnchen-Spione nutzt, um eine Pforte nach vorne zu holen und ein Mischen zu erzwingen.";
				case "AchTitleSameFirstLastCard":             return "Buchstützen";
				case "AchDescSameFirstLastCard":              return "Gewinne ein Spiel, indem du die gleiche Karte wie die erste ins Labyrinth legst.";
				// The two account-link labels are plain text with no format item, so any account
				// id shown beside them comes from elsewhere.
				case "BoundSteamAccountLabel":                return "Steam-ID";
				case "UnlinkSteamAccount":                    return "Verbindung zu Steam trennen";
				// Inhabitant names repeat the Oniverse rulebook titles word for word under
				// separate ids, so renaming a character means editing both places; the short info
				// texts are condensed forms of the rulebook descriptions.
				case "DenizenArchitectName":                  return "Der Architekt";
				case "DenizenArchitectShortInfo":             return "Spiele eine Karte mit demselben Symbol wie die zuvor gespielte Karte in der Labyrinth-Reihe.";
				case "DenizenCyclobotName":                   return "Der Zyklobot";
				case "DenizenCyclobotShortInfo":              return "Tausche eine Orts-Karte auf deiner Hand mit einer Orts-Karte vom Ablagestapel.";
				case "DenizenSquirrelSpiesName":              return "Die Eichhörnchen-Spione";
				// This key is spelled DenizenSquirrelSpiesShirtInfo and the hunter's below ends in
				// InfoShort, unlike the ShortInfo of the others; lookups must use each spelling
				// exactly as written here.
				case "DenizenSquirrelSpiesShirtInfo":         return "Sieh dir die oberen 5 Karten des Zugstapels an und lege sie in der Reihenfolge deiner Wahl zurück.";
				case "DenizenHarpoonHunterName":              return "Der Harpunenjäger";
				case "DenizenHarpoonHunterInfoShort":         return "Sieh dir die oberen 5 Karten des Zugstapels an. Wirf alle Albträume unter den aufgedeckten Karten ab und lege die verbleibenden Karten in irgendeiner Reihenfolge zurück.";
				case "DenizenHammerbirdName":                 return "Der Hammervogel";
				case "DenizenHammerbirdShortInfo":            return "Wirf die letzte gespielte Karte deiner Labyrinth-Reihe ab, gemeinsam mit allen Karten derselben Farbe, die direkt vor ihr gespielt wurden.";
				case "DenizenChromaticChaosName":             return "Das chromatische Chaos";
				case "DenizenChromaticChaosShortInfo":        return "Schalte eine Pforte frei, indem du eine Serie dreier Orts-Karten oder einen Schlüssel in einer anderen Farbe als die der Pforte verwendest.";
				case "DenizenMirrorName":                     return "Der Spiegel";
				case "DenizenMirrorShortInfo":                return "Lege eine Albtraum-Karte, die du gerade gezogen hast, auf den Limbus-Stapel, ohne sie aufzulösen.";
				case "DenizenTreasureKeeperName":             return "Reuiger Schatzhüter";
				case "DenizenTreasureKeeperShortInfo":        return "Lege eine Handkarte unter den reuigen Schatzhüter. Du kannst sie jederzeit statt einer Karte auf deiner Hand spielen oder abwerfen.";
				case "SteamUnlinkErrorTitleId":               return "Fehler";
				case "AnimationsSpeedId":                     return "Animationsgeschwindigkeit ";
				case "LeaderboardClassicId":                  return "Klassisches Spiel";
				case "LeaderboardScoreAttackId":              return "Punkteangriff";
				// The leaderboard period and mode labels are short nouns, with no format items.
				case "LeaderboardWeekly":                     return "Wöchentlich";
				case "LeaderboardAllTime":                    return "Insgesamt";
				case "LeaderboardGamesWonId":                 return "Gewonnene Spiele";
				case "FPSLimiterId":                          return "Bildfrequenz einstellen";
				// The heading ends in a colon, so the inhabitant names listed after it are not
				// part of this string.
				case "DenizensFromDeckTitleId":               return "Du hast folgende Bewohner im Zugstapel gesehen:";
				// Any id not listed returns the id itself rather than null or an exception, so an
				// unknown or misspelled key appears on screen as its raw key text. The base
				// DefaultStrings lookup is never consulted, and a null id comes back as null.
				default:                                      return id;
			}
		}
	}
}

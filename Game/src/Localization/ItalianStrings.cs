/*
 * Gives the Italian text for user-interface keys by overriding GetString from DefaultStrings. One
 * switch maps each exact key string to a fixed literal. The keys cover menus, options, statistics,
 * rulebook pages, the step-by-step tutorial, account, store and purchase dialogs, score screens,
 * achievements, and the names and short effects of the expansion characters. The class holds no
 * state, so calls need no order and no setup. A key with no case here, including null, falls
 * through to the default branch and comes back unchanged instead of translated.
 */
namespace Localization
{
	/// <summary>
	/// Holds no fields and adds no members beyond the overridden lookup. Every instance therefore
	/// behaves the same, and one instance can serve any number of calls.
	/// </summary>
	public class ItalianStrings : DefaultStrings
	{
		/// <summary>
		/// Has an empty body. Construction only runs the parameterless DefaultStrings constructor
		/// that C# chains to implicitly, so creating an ItalianStrings sets up nothing of its own.
		/// </summary>
		public ItalianStrings()
		{
		}

		/// <summary>
		/// Returns the Italian literal for id by exact, case-sensitive, ordinal string comparison
		/// against each case label. For example, "PlayId" gives "GIOCA", but "playid" or "PlayId "
		/// with a trailing space matches no label and is returned as given. The method never calls
		/// base.GetString, so a key found only in DefaultStrings is not looked up there. Null is
		/// accepted: a null string matches no constant label, reaches default, and null is
		/// returned.
		/// </summary>
		public override string GetString(string id)
		{
			// Each label may appear only once in a C# switch, so no key can have two translations,
			// and the order of the labels has no effect on which text is returned. A new key can
			// go anywhere above default. Its label must match the caller's key exactly, including
			// any "Id" suffix or lack of it.
			switch (id)
			{
			// These main-menu labels are all upper case. The method returns them exactly as
			// written and applies no case conversion, so any change of case has to be made in the
			// literal itself.
			case "PlayId":
				return "GIOCA";
			case "NewGameId":
				return "NUOVA PARTITA";
			case "ClassicGameId":
				return "GIOCO CLASSICO";
			case "ScoreAttackId":
				return "SFIDA AI PUNTI";
			case "ResumeGameId":
				return "CONTINUA";
			case "TutorialId":
				return "TUTORIAL";
			case "MoreId":
				return "ALTRO";
			case "StatisticsId":
				return "STATISTICHE";
			// Several literals in this switch contain accented letters such as Ù, È and é, and
			// typographic apostrophes. The source file must stay in an encoding that keeps these
			// characters, or the text returned at run time will differ from what is shown here.
			case "MoreGamesId":
				return "PIÙ PARTITE";
			case "CreditsId":
				return "RICONOSCIMENTI";
			case "RulebooksId":
				return "ISTRUZIONI";
			case "OptionsId":
				return "OPZIONI";
			case "QuitGameId":
				return "ABBANDONA LA PARTITA";
			case "BackId":
				return "INDIETRO";
			case "NextId":
				return "SUCCESSIVO";
			case "PreviousId":
				return "PRECEDENTE";
			case "RestartId":
				return "RICOMINCIA";
			case "QuitToMainId":
				return "MENU PRINCIPALE";
			// Only "Lingua" is Italian here. Each language name below is returned in its own
			// language, such as "Français" for FrenchId, so these entries read the same whatever
			// language class is active.
			case "LanguageId":
				return "Lingua";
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
			// These labels belong to the options screen: the loss-detection toggle, music and
			// sound effects. Each returns a short phrase in sentence case, unlike the upper-case
			// menu entries above.
			case "LossDetectionId":
				return "Rilevatore partita impossibile";
			case "MusicId":
				return "Musica";
			case "SoundId":
				return "Effetti sonori";
			// The credits headings are returned in English, exactly as written, except ArtworkId,
			// which is Italian. Translating one of them means editing only its own literal.
			case "AuthorId":
				return "Game Design";
			case "ProgrammingAndDesignId":
				return "Programming and Design";
			case "GraphicDesignId":
				return "Graphic Design";
			case "DigitalExecutiveProducerId":
				return "Digital Executive Producer";
			case "ArtworkId":
				return "Bozzetti";
			// The result keeps the literal token "[version]". This method substitutes nothing.
			// String.Format also leaves square brackets alone, so the token has to be replaced by
			// plain text substitution for a real version number to appear.
			case "VersionId":
				return "Version:[version]";
			// The statistics labels come next. GamesId and CardsId are lower-case unit words,
			// "partite" and "carte", which read as suffixes after a number rather than as
			// headings.
			case "TotalPlayedId":
				return "Partite giocate";
			case "TotalWonId":
				return "Partite vinte";
			case "WinningRatioId":
				return "Percentuale vittorie";
			case "BestRemainingId":
				return "Mazzo migliore";
			case "AverageRemainingId":
				return "Media dei mazzi";
			case "GamesId":
				return "partite";
			case "CardsId":
				return "carte";
			case "ResetId":
				return "Azzera";
			// The two warnings are full questions that go with a yes/no choice.
			// TakingLossWarningId says that starting a new game while one was interrupted records
			// a loss. This method only returns that sentence. It neither checks nor records
			// anything.
			case "ResetStatisticsConfirmationId":
				return "Sei sicuro di voler azzerare le tue statistiche?";
			case "TakingLossWarningId":
				return "È stata trovata una partita interrotta. Se inizi una nuova partita, verrà aggiunta una sconfitta alle tue statistiche. Procedere comunque?";
			case "RestartTutorialWarningId":
				return "Sei sicuro di voler ricominciare il tutorial dall’inizio?";
			case "YouWonId":
				return "Hai vinto!";
			case "YouLostId":
				return "Hai perso...";
			case "BaseGameId":
				return "Gioco di base";
			// Rulebook titles run from MainTopic1TitleId to MainTopic13TitleId, each paired with a
			// MainTopicNDescriptionId below. A key built with a number outside 1 to 13, such as
			// "MainTopic14TitleId", reaches default and comes back unchanged.
			case "MainTopic1TitleId":
				return "Panoramica";
			case "MainTopic2TitleId":
				return "Componenti";
			case "MainTopic3TitleId":
				return "Contenuto del mazzo";
			case "MainTopic4TitleId":
				return "Il Labirinto";
			case "MainTopic5TitleId":
				return "Sbloccare le Porte";
			case "MainTopic6TitleId":
				return "Turno di gioco";
			case "MainTopic7TitleId":
				return "Pescare le carte";
			case "MainTopic8TitleId":
				return "Profezie";
			case "MainTopic9TitleId":
				return "Incubi";
			case "MainTopic10TitleId":
				return "Il Limbo";
			case "MainTopic11TitleId":
				return "Mescolare il mazzo";
			case "MainTopic12TitleId":
				return "Il mucchio scartato";
			case "MainTopic13TitleId":
				return "Fine della partita";
			// The descriptions use the escape \n, which places a newline character in the returned
			// string. Two in a row give a blank line between paragraphs, as in the first
			// description.
			case "MainTopic1DescriptionId":
				return "Cammini nel sonno, smarrito in un misterioso Labirinto...\nIl tuo scopo: trovare le 8 Porte oniriche!\n\nOnirim è un gioco in solitario. Il tuo avversario è il gioco stesso.";
			// Tags such as <b> and </b> are part of the literal. This method does not interpret
			// them, so bold text appears only if whatever displays the string treats these tags as
			// markup. An unbalanced tag edited in here is returned as is.
			case "MainTopic2DescriptionId":
				return "Il gioco di base contiene 76 carte:\n\n- 58 Carte <b>Luogo</b>\n- 8 Carte <b>Porta</b>\n- 10 Carte <b>Sogno</b>";
			case "MainTopic3DescriptionId":
				return "Ecco tutte le carte del gioco di base:";
			case "MainTopic4DescriptionId":
				return "Sta a te costruire il <b>Labirinto</b>. Ogni carta giocata viene posta alla fine del <b>Labirinto</b>.\nVige una regola d’oro: il simbolo della carta da giocare deve essere diverso da quello dell’ultima carta giocata.\nI simboli sono tre: sole, luna e chiave.";
			case "MainTopic5DescriptionId":
				return "Se giochi 3 carte di fila dello stesso colore, ottieni una Carta <b>Porta</b> di quel colore! Dopo aver preso la Carta <b>Porta</b> dal <b>mazzo</b>, quest’ultimo viene rimescolato.\n\nImportante!\nLa quarta carta di fila dello stesso colore conterà come la prima di una nuova serie di carte dello stesso colore.";
			case "MainTopic6DescriptionId":
				return "Con 5 carte in <b>mano</b>, hai due possibilità: giocare una carta nel <b>Labirinto</b> o scartare una carta.";
			case "MainTopic7DescriptionId":
				return "Dopo ogni mossa, una carta verrà automaticamente pescata dal <b>mazzo</b> e aggiunta alla tua <b>mano</b>.\n- Le Carte <b>Luogo</b> si aggiungeranno alla tua <b>mano</b>.\n- Le Carte <b>Sogno</b> scateneranno un evento al quale dovrai rimediare immediatamente (Leggi la sezione 8: Incubi)\n- Le Carte <b>Porta</b> finiranno direttamente nel <b>Limbo</b> a meno che tu non abbia in mano una chiave dello stesso colore. In questo caso, potrai scegliere se sbloccare immediatamente la <b>Porta</b> scartando quella chiave.";
			case "MainTopic8DescriptionId":
				return "Se scarti una carta con il simbolo <b>chiave</b>, innescherai una <b>Profezia</b>.\nLa <b>Profezia</b> ti permette di scoprire le prime 5 carte del <b>mazzo</b> e riordinarle. Dopodiché dovrai scartarne una e riporre le 4 carte restanti in cima al <b>mazzo</b>.";
			case "MainTopic9DescriptionId":
				return "Quando peschi una Carta <b>Incubo</b>, hai quattro possibilità:\n- Scartare tutta la <b>mano</b> e pescare 5 Carte <b>Luogo</b> dal <b>mazzo</b>. Le Carte <b>Porta</b> e <b>Sogno</b> finiranno nel <b>Limbo</b>.\n- Scoprire le prime 5 carte del <b>mazzo</b>: scartale tutte tranne le Carte <b>Porta</b> e <b>Sogno</b>, che finiranno nel <b>Limbo</b>.\n- Scarta una carta <b>chiave</b> dalla tua <b>mano</b>.\n- Sposta una delle Carte <b>Porta</b> già sbloccate nel <b>Limbo</b>.";
			// The Limbo description is word for word the same as GuidedTutorial34Id. They are
			// separate literals, so editing one does not change the other.
			case "MainTopic10DescriptionId":
				return "Il <b>Limbo</b> è uno spazio provvisorio per le carte che verranno rimescolate nel <b>mazzo</b> alla fine del turno.";
			case "MainTopic11DescriptionId":
				return "Il <b>mazzo</b> viene mescolato quando sblocchi una <b>Porta</b> giocando 3 carte di fila dello stesso colore nel <b>Labirinto</b>, oppure quando in <b>mano</b> hai soltanto Carte <b>Luogo</b> mentre nel <b>Limbo</b> ci sono altre carte.";
			case "MainTopic12DescriptionId":
				return "Il <b>mucchio scartato</b> si trova in basso a destra. Puoi trascinare su di esso le carte che desideri scartare, o cliccarci sopra per vederne il contenuto.";
			case "MainTopic13DescriptionId":
				return "Vittoria\nVinci nel momento in cui tutte le 8 Carte <b>Porta</b> sono state scoperte.\n\nSconfitta\nPerdi se, per avere 5 carte in <b>mano</b>, sei costretto a pescare una carta e nel <b>mazzo</b> non ce ne sono più.";
			// Sub-topic titles and descriptions are numbered 1 to 7. Like the main topics, they
			// are separate keys with no link between a title and its description other than the
			// shared number in the key.
			case "SubTopic1TitleId":
				return "Carte Luogo";
			case "SubTopic2TitleId":
				return "Carte Porta";
			case "SubTopic3TitleId":
				return "Carte Sogno";
			case "SubTopic4TitleId":
				return "Giocare una carta";
			case "SubTopic5TitleId":
				return "Scartare una carta";
			case "SubTopic6TitleId":
				return "Importante";
			case "SubTopic7TitleId":
				return "Fai attenzione";
			case "SubTopic1DescriptionId":
				return "I <b>Luoghi</b> sono angoli magici del <b>Labirinto</b> che esplorerai mentre cerchi le 8 <b>Porte</b> oniriche.\nEcco le carte che avrai in <b>mano</b>. Giocale e scartale abilmente e otterrai tutte le Carte <b>Porta</b>!";
			case "SubTopic2DescriptionId":
				return "Le 8 <b>Porte</b> oniriche sono l’oggetto della tua ricerca: aprire le 8 <b>Porte</b> è l’unico modo per vincere la partita.";
			case "SubTopic3DescriptionId":
				return "Le Carte <b>Sogno</b> influenzeranno la tua ricerca in diversi modi. Nel gioco di base incontrerai solo un tipo di Carta <b>Sogno</b>: gli <b>Incubi</b>.\n\nLe Carte <b>Incubo</b> vengono mescolate insieme alle altre carte.\nSe peschi una di queste carte, sarai costretto a scegliere una penalità che metterà a repentaglio il successo della tua avventura.";
			case "SubTopic4DescriptionId":
				return "Per giocare una carta, trascina una carta dalla tua <b>mano</b> al <b>Labirinto</b>.";
			case "SubTopic5DescriptionId":
				return "Per scartare una carta, trascina una carta dalla tua <b>mano</b> al <b>mucchio scartato</b>.";
			case "SubTopic6DescriptionId":
				return "Se nel <b>mazzo</b> rimangono meno di 5 carte, queste verranno scoperte. Dovrai comunque scartarne una e riordinare le carte rimanenti.";
			case "SubTopic7DescriptionId":
				return "Se peschi solo delle Carte <b>Porta</b>, dovendo scartare per forza una carta, perdi automaticamente la partita.";
			// Tutorial steps are numbered GuidedTutorial1Id to GuidedTutorial93Id with no gaps. A
			// key built with a number outside that range, for example "GuidedTutorial94Id",
			// returns "GuidedTutorial94Id" itself instead of Italian text.
			case "GuidedTutorial1Id":
				return "Cammini nel sonno, smarrito in un misterioso Labirinto...";
			case "GuidedTutorial2Id":
				return "Il tuo scopo: trovare le 8 <b>Porte oniriche</b>!";
			case "GuidedTutorial3Id":
				return "Onirim è un gioco in solitario. Il tuo avversario è il gioco stesso.";
			case "GuidedTutorial4Id":
				return "Questa è la tua <b>mano</b>. Sarà sempre formata da 5 carte.";
			case "GuidedTutorial5Id":
				return "Ogni volta che giochi o scarti delle carte, nuove carte si aggiungeranno automaticamente alla tua mano perché tu ne abbia sempre 5.";
			case "GuidedTutorial6Id":
				return "Il gioco comprende 3 tipi di carte diverse:\n - <b>Luogo</b>\n - <b>Porta</b>\n - <b>Sogno</b>";
			case "GuidedTutorial7Id":
				return "Questa è una Carta <b>Luogo</b>. Ogni Carta Luogo possiede un colore e un simbolo.";
			case "GuidedTutorial8Id":
				return "Le carte Luogo possono essere di quattro colori:\n - <b>Rosso</b> - <b>Verde</b>\n - <b>Celeste</b> - <b>Marrone</b>\n\ne hanno tre simboli diversi:\n - <b>Sole</b> - <b>Luna</b>\n - <b>Chiave</b>";
			case "GuidedTutorial9Id":
				return "Questo è il <b>mazzo</b>. È da qui che le tue carte vengono pescate. Se le carte del mazzo finiscono, perdi la partita!";
			case "GuidedTutorial10Id":
				return "Questo è il <b>Labirinto</b>. È qui che giocherai le Carte Luogo per sbloccare le Porte oniriche.";
			case "GuidedTutorial11Id":
				return "Questo è il <b>mucchio scartato</b>. È qui che scarterai le carte che non vuoi giocare.";
			case "GuidedTutorial12Id":
				return "Queste sono le 8 <b>Porte oniriche</b>. Se le trovi tutte, potrai fuggire dal Labirinto e vincere la partita!";
			case "GuidedTutorial13Id":
				return "Esistono due modi per sbloccare una Porta onirica:\n - Quando giochi consecutivamente 3 carte dello stesso colore nel Labirinto.\n - Quando peschi una Porta e hai in mano una chiave dello stesso colore.";
			case "GuidedTutorial14Id":
				return "Al momento hai in mano 3 carte rosse. Inizia la partita giocando un <b>sole rosso</b> nel Labirinto.";
			case "GuidedTutorial15Id":
				return "Bene! Ricorda: ogni volta che giochi una carta, una nuova carta verrà pescata automaticamente dal mazzo.";
			case "GuidedTutorial16Id":
				return "Nel Labirinto vige una <b>regola d’oro</b>: il simbolo di una carta giocata nel Labirinto deve essere diverso da quello dell’ultima carta giocata.";
			case "GuidedTutorial17Id":
				return "In questo caso, per esempio, non puoi giocare un altro sole rosso. Dovrai giocare una luna o una chiave.";
			case "GuidedTutorial18Id":
				return "Gioca la carta <b>luna rossa</b>.";
			case "GuidedTutorial19Id":
				return "Ti manca un’ultima carta per sbloccare la Porta. Vai avanti e gioca il secondo <b>sole rosso</b>!";
			case "GuidedTutorial20Id":
				return "Hai sbloccato una Porta rossa! Il colore della Porta che hai scoperto sarà sempre quello delle ultime 3 carte giocate nel Labirinto.";
			case "GuidedTutorial21Id":
				return "Ogni volta che sblocchi una Porta, il mazzo viene rimescolato.";
			case "GuidedTutorial22Id":
				return "Ci sono 2 Porte per ogni colore: <b>rosso</b>, <b>celeste</b>, <b>verde</b> e <b>marrone</b>.";
			case "GuidedTutorial23Id":
				return "Quando entrambe le Porte dello stesso colore saranno state scoperte, giocare 3 carte di fila di quello stesso colore servirà solo a mescolare il mazzo.";
			case "GuidedTutorial24Id":
				return "Continua a cercare una via d’uscita dal Labirinto sbloccando un’altra Porta.";
			case "GuidedTutorial25Id":
				return "Ottimo lavoro! Adesso prova a sbloccare una Porta verde.";
			case "GuidedTutorial26Id":
				return "Se inizi giocando la chiave verde, rimarrai bloccato con 2 soli verdi in mano. Inizia giocando un <b>sole verde</b>.";
			case "GuidedTutorial27Id":
				return "Oh no! Hai pescato un Incubo! Nel gioco di base di Onirim, c’e solo un tipo di Carta Sogno: l’Incubo.";
			// This step and GuidedTutorial51Id both return a single hyphen rather than a sentence.
			// The key is still matched, so the hyphen is returned and the default branch is not
			// reached.
			case "GuidedTutorial28Id":
				return "-";
			case "GuidedTutorial29Id":
				return "Per sbarazzarti di una Carta Incubo, hai quattro opzioni.";
			case "GuidedTutorial30Id":
				return "Opzione uno: puoi scartare tutte le carte che hai in mano.";
			case "GuidedTutorial31Id":
				return "Opzione due: puoi scartare le prime 5 carte del mazzo.";
			case "GuidedTutorial32Id":
				return "Opzione tre: se hai in mano una <b>chiave</b>, puoi scartarla.";
			case "GuidedTutorial33Id":
				return "Opzione quattro: se hai già sbloccato almeno una Porta, puoi spostarla nel <b>Limbo</b>.";
			// This is the same sentence as MainTopic10DescriptionId. The tutorial and rulebook
			// keep their own copies, so a wording change needs both edited.
			case "GuidedTutorial34Id":
				return "Il <b>Limbo</b> è uno spazio provvisorio per le carte che verranno rimescolate nel <b>mazzo</b> alla fine del turno.";
			// GuidedTutorial35Id and GuidedTutorial37Id return identical text, and so do
			// GuidedTutorial48Id and GuidedTutorial53Id further down. Each pair is two independent
			// literals, and callers get the same wording from either key.
			case "GuidedTutorial35Id":
				return "Usa la <b>chiave celeste</b> per sbarazzarti di questo Incubo!";
			case "GuidedTutorial36Id":
				return "Dopo aver selezionato una delle quattro opzioni, devi confermare la tua scelta cliccando sulla zona evidenziata.";
			case "GuidedTutorial37Id":
				return "Usa la <b>chiave celeste</b> per sbarazzarti di questo Incubo!";
			case "GuidedTutorial38Id":
				return "Dopo esserti sbarazzato dell’Incubo, pescherai automaticamente delle carte finché la tua mano non sarà completa di Carte Luogo.";
			case "GuidedTutorial39Id":
				return "Quando peschi una Porta dal mazzo, hai due possibilità:";
			case "GuidedTutorial40Id":
				return "Se hai in mano una chiave dello stesso colore della Porta appena pescata, puoi scartarla immediatamente per sbloccare la Porta!";
			case "GuidedTutorial41Id":
				return "Se non hai una chiave dello stesso colore della Porta, quest’ultima finirà automaticamente nel Limbo.";
			case "GuidedTutorial42Id":
				return "Quando la tua mano è di nuovo completa, tutte le carte nel Limbo vengono rimescolate nel mazzo.";
			case "GuidedTutorial43Id":
				return "All’interno del mazzo ci sono 10 Carte Incubo. Qui potrai controllare quanti Incubi rimangono nel mazzo:";
			case "GuidedTutorial44Id":
				return "Gioca il <b>sole verde</b> per sbloccare la tua terza Porta onirica.";
			case "GuidedTutorial45Id":
				return "Ricorda: se giochi 4 o 5 carte di fila dello stesso colore, non accadrà nulla.";
			case "GuidedTutorial46Id":
				return "Ad ogni modo, se giochi 6 carte di fila dello stesso colore, potrai sbloccare un’altra Porta (se non hai ancora sbloccato entrambe le Porte dello stesso colore).";
			case "GuidedTutorial47Id":
				return "Adesso hai in mano 3 carte celesti, ma per poterle giocare tutte, dovrai iniziare con un sole. Gioca la <b>luna rossa</b> per fare un cambiamento.";
			case "GuidedTutorial48Id":
				return "Sblocca la Porta onirica celeste.";
			case "GuidedTutorial49Id":
				return "La seconda Porta verde! Dato che hai in mano una <b>chiave verde</b>, puoi sbloccare subito la Porta!";
			case "GuidedTutorial50Id":
				return "Per sbloccare la Porta con la tua chiave, trascina la Carta Porta a destra, dove c’è il simbolo della chiave.";
			case "GuidedTutorial51Id":
				return "-";
			// Step 52 describes the other choice shown beside step 50: dragging the door card left
			// sends it to Limbo instead of using the key.
			case "GuidedTutorial52Id":
				return "Nel caso in cui tu non voglia utilizzare la chiave, puoi sempre trascinare la Carta Porta a sinistra. Così facendo, la Porta finirà nel Limbo.";
			case "GuidedTutorial53Id":
				return "Sblocca la Porta onirica celeste.";
			case "GuidedTutorial54Id":
				return "Un altro Incubo…";
			case "GuidedTutorial55Id":
				return "Dato che questa volta non hai una chiave, sbarazzati di questo Incubo con la seconda opzione (scarta le prime 5 carte del mazzo).";
			case "GuidedTutorial56Id":
				return "Scegli la seconda opzione e scarta le prime 5 carte del mazzo.";
			case "GuidedTutorial57Id":
				return "Seleziona il mazzo per confermare la tua scelta.";
			case "GuidedTutorial58Id":
				return "Tutte le Carte Luogo pescate finiranno nel mucchio scartato.";
			case "GuidedTutorial59Id":
				return "Tutte le Carte Porta e Sogno pescate finiranno nel Limbo.";
			case "GuidedTutorial60Id":
				return "Ricorda: le carte nel Limbo verranno rimescolate nel mazzo solo quando la tua mano sarà di nuovo completa!";
			case "GuidedTutorial61Id":
				return "Di nuovo! Sì, può succedere.";
			case "GuidedTutorial62Id":
				return "Prova a sbarazzarti dell’Incubo con la prima opzione (scarta tutte le carte che hai in mano).";
			case "GuidedTutorial63Id":
				return "Scegli la prima opzione e scarta tutte le carte che hai in mano per sbarazzarti di questo Incubo.";
			case "GuidedTutorial64Id":
				return "Seleziona la tua mano per confermare la tua scelta.";
			case "GuidedTutorial65Id":
				return "Scegliendo questa opzione, pescherai una nuova mano di sole Carte Luogo. Ciò significa che le Carte Porta e Sogno finiranno nel Limbo.";
			case "GuidedTutorial66Id":
				return "Ora sarebbe meglio che tu non giocassi le carte che hai in mano, ti manca infatti una sola carta celeste per sbloccare la Porta onirica celeste.";
			case "GuidedTutorial67Id":
				return "Scarta qualsiasi carta, tranne la <b>chiave verde</b>, trascinandola nel mucchio scartato.";
			case "GuidedTutorial68Id":
				return "Anche se hai già sbloccato entrambe le Porte verdi, ricorda che le chiavi sono potenti, perciò conservala per dopo.";
			case "GuidedTutorial69Id":
				return "Ancora nessuna carta celeste! Scarta un’altra carta.";
			case "GuidedTutorial70Id":
				return "Finalmente! Puoi ora sbloccare la prima Porta celeste.";
			case "GuidedTutorial71Id":
				return "Perfetto! Adesso che hai sbloccato 5 Porte su 8, l’uscita del Labirinto non è più così lontana.";
			case "GuidedTutorial72Id":
				return "Ad ogni modo, nel mazzo ci sono ancora molti Incubi, il che potrebbe compromettere il tuo obiettivo.";
			case "GuidedTutorial73Id":
				return "Per aumentare le tue probabilità di sbloccare le Porte mancanti, puoi innescare una <b>Profezia</b>.";
			case "GuidedTutorial74Id":
				return "Per innescare una Profezia, devi scartare una chiave.";
			case "GuidedTutorial75Id":
				return "Scarta la <b>chiave verde</b>.";
			case "GuidedTutorial76Id":
				return "Le Profezie ti permettono di scoprire le prime 5 carte del mazzo.";
			case "GuidedTutorial77Id":
				return "Adesso scarta una carta e riordina le altre 4 a tuo piacimento.";
			// These closing steps state rules of play as sentences, such as the left-to-right draw
			// order after reordering. The method stores only the wording. None of these rules are
			// enforced here.
			case "GuidedTutorial78Id":
				return "Le Carte Porta non possono essere scartate, o perderai il gioco. Gli Incubi, invece, puoi scartarli senza problemi!";
			case "GuidedTutorial79Id":
				return "Le carte verranno pescate nell’ordine da te stabilito (da sinistra a destra). La carta che verrà scartata è l’ultima a destra.";
			case "GuidedTutorial80Id":
				return "Dopo aver riordinato le carte, clicca sul mazzo per terminare la Profezia.";
			case "GuidedTutorial81Id":
				return "Vai avanti e scarta questo Incubo! (Trascinalo in fondo a destra e clicca sul mazzo).";
			case "GuidedTutorial82Id":
				return "Gioca o scarta una carta.";
			case "GuidedTutorial83Id":
				return "Puoi esaminare il contenuto del mucchio scartato ogni volta che vuoi cliccando su di esso.";
			case "GuidedTutorial84Id":
				return "Seleziona il mucchio scartato nell’angolo in basso a destra.";
			case "GuidedTutorial85Id":
				return "Vedere le carte scartate può rivelarsi molto utile, soprattutto quando nel mazzo rimangono solo poche carte.";
			case "GuidedTutorial86Id":
				return "Dopo aver esaminato il mucchio scartato, clicca sulla freccia in basso a sinistra per chiudere la finestra.";
			case "GuidedTutorial87Id":
				return "Questo è quanto. Adesso sai tutto sul gioco di base di Onirim!";
			case "GuidedTutorial88Id":
				return "*Ricorda: quando la tua mano è completa, hai sempre due possibilità: giocare o scartare una carta.";
			case "GuidedTutorial89Id":
				return "Per finire, ecco tre consigli per le tue prossime partite:";
			case "GuidedTutorial90Id":
				return "Prima di tutto, ricorda che le chiavi sono potentissime! Con esse, infatti, puoi sbarazzarti degli Incubi, sbloccare immediatamente le Porte e innescare le Profezie!";
			// Step 91 points the player to the rulebook section by its title, "Contenuto del
			// mazzo". That is the same text MainTopic3TitleId returns, so renaming that title
			// calls for the matching edit here.
			case "GuidedTutorial91Id":
				return "Secondo, controlla sempre quante carte ti restano nel mazzo! Ci sono 3 chiavi, 4 lune e 6-9 soli per ogni colore. Leggi la sezione <b>Contenuto del mazzo</b> delle istruzioni per maggiori dettagli.";
			case "GuidedTutorial92Id":
				return "Infine, se peschi una Porta durante una Profezia, puoi posizionarla in cima al mazzo se hai bisogno di rimescolarlo.";
			case "GuidedTutorial93Id":
				return "Adesso non ti resta che fuggire dal Labirinto, in bocca al lupo!";
			// The Glyph rulebook keys start here. GlyphRulesId is the section name, followed by
			// five title and description pairs numbered 1 to 5.
			case "GlyphRulesId":
				return "I glifi";
			case "GlyphMainTopic1TitleId":
				return "Componenti";
			case "GlyphMainTopic1DescriptionId":
				return "L'espansione glifi contiene 12 carte aggiuntive:\n\n- 8 carte <b>Glifo</b>\n- 4 carte <b>Porta</b>";
			case "GlyphMainTopic2TitleId":
				return "Ulteriori condizioni di vittoria";
			case "GlyphMainTopic2DescriptionId":
				return "Per vincere il gioco, devi avere anche 4 carte Porta di questa espansione sul tavolo, insieme alle 8 carte Porta del gioco di base.";
			case "GlyphMainTopic3TitleId":
				return "Gameplay";
			// Inside this literal, \" puts a plain double-quote character into the returned text
			// around the name of phase 1. The same escape appears in GlyphMainTopic5DescriptionId
			// and CrossroadsMainTopic3DescriptionId.
			case "GlyphMainTopic3DescriptionId":
				return "Le carte Glifo sono carte Luogo. Tutte le regole che si applicano alle carte Luogo valgono per le carte Glifo. Una carta Glifo può essere giocata come parte di una serie di 3 carte dello stesso colore per ottenere una carta Porta dal mazzo. Nota che le carte Glifo hanno un simbolo diverso rispetto ai tre simboli del gioco di base (Sole, Luna, Chiave) e, come per questi tre simboli, è vietato giocare due carte Glifo nella fila del labirinto.\n\nSe decidi di scartare una carta Glifo dalla tua mano (nella fase 1 \"Gioca o scarta una carta\"), inneschi un Incantesimo.";
			case "GlyphMainTopic4TitleId":
				return "Incantesimo";
			case "GlyphMainTopic4DescriptionId":
				return "Scopri le prime 5 carte del mazzo.\n\nSe c'è almeno una carta Porta tra quelle 5 carte, posiziona una di quelle carte Porta in quinta posizione appena a destra e le restanti 4 carte in fondo al mazzo, nell'ordine che preferisci. Il colore della carta Porta e quello della carta Glifo scartata non devono per forza essere uguali.\n\nSe non c'è una carta Porta tra quelle 5 carte, mettile in fondo al mazzo nell'ordine che preferisci.";
			case "GlyphMainTopic5TitleId":
				return "Nota";
			case "GlyphMainTopic5DescriptionId":
				return "La grafica delle carte Porta di questa espansione e di quelle del gioco di base sono diverse.\nQuando giochi con l'espansione \"Il libro dei passi persi e ritrovati\", questo è irrilevante: osserva solo il colore della carta Porta.";
			// The account dialogs begin here. There are two welcome messages:
			// AccountWelcomeMessageNoGlyphId adds the offer of the free expansion, and
			// AccountWelcomeMessageId is the plain request to sign in or register.
			case "AccountWelcomeTitleId":
				return "Benvenuto, viandante!";
			case "AccountWelcomeMessageNoGlyphId":
				return "Connettiti o crea un account Nordadex e ottieni l'accesso alla nuova espansione GRATUITAMENTE!";
			case "AccountWelcomeMessageId":
				return "Connettiti o crea un account Nordadex";
			case "AccountWelcomeCreateButtonId":
				return "Crea un account";
			case "AccountWelcomeLoginButtonId":
				return "Hai già un account?";
			case "AccountWelcomeOrId":
				return "o";
			case "LoginOrEmailTitleId":
				return "Effettua l'accesso";
			case "LoginOrEmailMessageId":
				return "Inserisci i tuoi dati d'accesso o il tuo indirizzo e-mail";
			case "LoginOrEmailPlaceholderId":
				return "Dati d'accesso o e-mail";
			// GenericButtonOkId and GenericButtonContinueId both return "OK". Two keys exist, so
			// the two buttons can be given different wording later without touching each other.
			case "GenericButtonOkId":
				return "OK";
			case "GenericButtonCancelId":
				return "Annulla";
			case "GenericButtonContinueId":
				return "OK";
			case "LoginOrEmailCreateButtonId":
				return "Crea un nuovo account";
			case "AccountFoundTitleId":
				return "Inserisci password";
			case "AccountFoundMessageId":
				return "Abbiamo trovato il tuo account.\nInserisci la tua password";
			case "AccountFoundPlaceholderId":
				return "Password";
			case "AccountFoundResetPasswordId":
				return "Hai dimenticato la tua password?";
			case "LoginSuccessTitleId":
				return "Fatto";
			case "LoginSuccessMessageId":
				return "Hai effettuato l'accesso.";
			// Many title keys in this block return the same word "Errore". They include
			// LoginErrorTitleId, AccountNotFoundTitleId, APIConnectionErrorTitleId,
			// ResetPasswordErrorTitleId and others. Changing the error title wording means editing
			// each of them separately.
			case "LoginErrorTitleId":
				return "Errore";
			// The text ends with "{0}", a composite-format slot. The literal is returned with the
			// braces still in it, so a caller has to pass it to string.Format with a detail
			// argument. For example, formatting with "timeout" yields "Impossibile effettuare
			// l'accesso: timeout".
			case "LoginErrorMessageId":
				return "Impossibile effettuare l'accesso: {0}";
			case "ResetPasswordTitleId":
				return "Resettare password?";
			case "ResetPasswordMessageId":
				return "Ti abbiamo inviato un'e-mail. Segui le istruzioni per recuperare la tua password.";
			case "AccountNotFoundTitleId":
				return "Errore";
			case "AccountNotFoundMessageId":
				return "Account non trovato.";
			// The message names the account service's site inside the literal, so the displayed
			// wording depends on this string alone.
			case "APIConnectionErrorTitleId":
				return "Errore";
			case "APIConnectionErrorMessageId":
				return "Impossibile connettersi ad Nordadex.net. Verifica la tua connessione o prova di nuovo più tardi.";
			case "LoginEmptyTitleId":
				return "Errore accesso";
			case "LoginEmptyMessageId":
				return "I dati d'accesso non possono essere vuoti.";
			case "ResetPasswordErrorTitleId":
				return "Errore";
			// Like LoginErrorMessageId, these two messages carry a single "{0}" slot. If the text
			// is given to string.Format with no argument, it throws a FormatException, so every
			// caller of these keys needs to supply one value.
			case "ResetPasswordErrorMessageId":
				return "Impossibile inviare e-mail: {0}";
			case "APIErrorTitleId":
				return "Ops";
			case "APIErrorMessageId":
				return "Errore: {0}";
			// The three "Ops" titles share one word. The matching key for the null-response body
			// is APINullResponseId, without "Message", and callers must use that exact spelling.
			case "APINullResponseTitleId":
				return "Ops";
			case "APINullResponseId":
				return "Errore: nessuna risposta dal server!";
			case "APIRequestTimedOutTitleId":
				return "Ops";
			case "APIRequestTimedOutMessageId":
				return "Errore: tempo richiesta esaurito!";
			case "ShowPasswordId":
				return "Mostra la password";
			case "CreateAccountTitleId":
				return "Benvenuto!";
			case "CreateAccountEmailId":
				return "Benvenuto ad Nordadex Digital!\n Inserisci la tua e-mail:";
			case "CreateAccountEmailPlaceholderId":
				return "E-mail";
			case "CreateAccountPassPlaceholderId":
				return "Password";
			case "CreateAccountSpamId":
				return "Newsletter (solo nuovi giochi e aggiornamenti)";
			case "CreateAccountLoginTitleId":
				return "Creazione account";
			case "CreateAccountLoginMessageId":
				return "Scegli un nome e una password d'accesso per il tuo account:";
			case "CreateAccountLoginPlaceholderId":
				return "Nome d'accesso";
			case "CreateAccountWrongEmailTitleId":
				return "Errore";
			case "CreateAccountWrongEmailMessageId":
				return "Questo indirizzo e-mail non è corretto.";
			case "CreateAccountWrongPasswordTitleId":
				return "Errore";
			case "CreateAccountWrongPasswordMessageId":
				return "La password non può essere vuota.";
			case "AccountCreatedTitleId":
				return "Fatto";
			// The "\n" after "creato!" splits the message into two lines, and the space before it
			// stays at the end of the first line.
			case "AccountCreatedMessageId":
				return "Account creato! \nVerifica la tua e-mail e conferma la registrazione, altrimenti l'account verrà rimosso dopo 7 giorni.";
			case "AccountNotCreatedTitleId":
				return "Errore";
			case "AccountNotCreatedMessageId":
				return "Impossibile creare l'account: {0}";
			// OpenEditProfileMessageId and OpenSupportMessageId return the same confirmation
			// sentence about opening a browser page. The two dialogs differ only in their titles.
			case "OpenEditProfileTitleId":
				return "Modifica profilo";
			case "OpenEditProfileMessageId":
				return "Questa azione aprirà una pagina nel tuo browser. Desideri continuare?";
			case "OpenSupportTitleId":
				return "Assistenza";
			case "OpenSupportMessageId":
				return "Questa azione aprirà una pagina nel tuo browser. Desideri continuare?";
			case "AccountResetPasswordId":
				return "Resetta password";
			case "AccountEditProfileId":
				return "Modifica profilo";
			case "AccountSupportProfileId":
				return "Assistenza";
			case "AccountDisconnectProfileId":
				return "Disconnetti";
			// These prompts offer the Glyph expansion. 5LaunchesIncentiviseMessageId and
			// FirstGameIncentiviseMessageId return identical text. A key that begins with a digit
			// is still an ordinary string label and matches only when spelled exactly.
			case "GlyphsButtonIncentiviseTitleId":
				return "Contenuto bloccato";
			case "GlyphsButtonIncentiviseMessageId":
				return "L'espansione Glifi è bloccata al momento. Potrai sbloccarla gratuitamente creando o effettuando l'accesso al tuo account Nordadex.";
			case "5LaunchesIncentiviseTitleId":
				return "Contenuti gratuiti!";
			case "5LaunchesIncentiviseMessageId":
				return "Forse ti piacerebbe sbloccare l'espansione Glifi gratuitamente? Tutto ciò che ti serve è il tuo account Nordadex.";
			case "NewsFeedIncentiviseMessageId":
				return "Sblocca l'espansione Glifi gratuitamente ora!";
			case "GlyphsUnlockedTitleId":
				return "Congratulazioni!";
			case "GlyphsUnlockedMessageId":
				return "Hai sbloccato l'espansione Glifi.\nPuoi giocarci attraverso il menu Gioca.\n\nDivertiti, viandante!";
			case "GlyphsUnlockedConfirmationButtonId":
				return "Chiudi";
			// GlyphsButtonId is the play-menu entry for a new game with the expansion, "Nuovo
			// gioco + Glifi". That differs in wording from NewGameId, "NUOVA PARTITA", used on the
			// main menu.
			case "NotificationsId":
				return "Notifiche";
			case "GlyphsButtonId":
				return "Nuovo gioco + Glifi";
			case "FirstGameIncentiviseTitleId":
				return "Contenuto bloccato";
			case "FirstGameIncentiviseMessageId":
				return "Forse ti piacerebbe sbloccare l'espansione Glifi gratuitamente? Tutto ciò che ti serve è il tuo account Nordadex.";
			// Both the notification prompt and the rating prompt use "Certo!" for yes and "Forse
			// dopo" for later, as separate literals. RatePopupNeverId adds a third answer that
			// only the rating prompt has.
			case "PushPermissionRequestPopupTitleId":
				return "Informati!";
			case "PushPermissionRequestPopupMessageId":
				return "Ti piacerebbe avere informazioni sui giochi Nordadex e sugli aggiornamenti di Onirim?";
			case "PushPermissionRequestPopupYesId":
				return "Certo!";
			case "PushPermissionRequestPopupNoId":
				return "Forse dopo";
			case "TutorialTitleId":
				return "Tutorial";
			case "TutorialMessageId":
				return "Ti suggeriamo di giocare il tutorial prima di passare direttamente al gioco. Vuoi avviare il tutorial adesso?";
			case "RatePopupMessageId":
				return "Se ti è piaciuto Onirim e desideri più contenuti, aiutaci a espandere la nostra community e dacci un buon voto!";
			case "RatePopupYesId":
				return "Certo!";
			case "RatePopupLaterId":
				return "Forse dopo";
			case "RatePopupNeverId":
				return "No, grazie";
			// These are social network names returned unchanged in every language, since brand
			// names are not translated.
			case "FacebookId":
				return "Facebook";
			case "InstagramId":
				return "Instagram";
			case "TwitterId":
				return "Twitter";
			case "YoutubeId":
				return "YouTube";
			case "RatePopupTitleId":
				return "Vota Onirim";
			case "QuitGamePopupTitleId":
				return "Abbandona";
			case "QuitGamePopupMessageId":
				return "Vuoi davvero abbandonare la partita?";
			// GenericButtonYesId and GenericButtonNoId are the general yes/no labels. The
			// quit-game dialog just above uses the title "Abbandona", which differs from
			// QuitGameId's upper-case menu text.
			case "GenericButtonYesId":
				return "Sì";
			case "GenericButtonNoId":
				return "No";
			// The in-game score label ends with a colon, so whatever value follows is shown after
			// "PUNTEGGIO:". The leaderboard column headings below are single words without colons.
			case "IngameScoreLabelId":
				return "PUNTEGGIO:";
			case "LeaderboardButtonId":
				return "CLASSIFICA";
			case "LeaderboardRankId":
				return "Posizione";
			case "LeaderboardPlayerId":
				return "Giocatore";
			case "LeaderboardGamesId":
				return "Partite";
			case "LeaderboardScoreId":
				return "Punteggio";
			case "LeaderboardSignInMessageId":
				return "Per visualizzare la classifica accedi con il tuo account Nordadex.";
			case "LeaderboardSignInButtonId":
				return "ACCEDI";
			// The results-screen keys have no "Id" suffix. Callers must pass these names exactly,
			// because "ResultsCardPointsId" would reach default and be returned unchanged.
			case "ResultsCardPoints":
				return "Punteggio base";
			case "ResultsCardsLeft":
				return "Bonus carte";
			case "ResultsTimeBonus":
				return "Bonus tempo";
			case "ResultsFinalScore":
				return "Punteggio finale";
			case "ResultsBestScore":
				return "Punteggio migliore";
			case "ResultsWinRatio":
				return "Percentuale vittorie";
			case "ResultsNewHighscoreId":
				return "Nuovo record";
			case "ResultsPreviousBestId":
				return "Record precedente";
			// The Crossroads activation keys come in pairs. The unlock message describes the
			// content before purchase, the activate message describes it once owned, and both end
			// with the same three-line list of contents.
			case "CrossroadsActivateTitleId":
				return "Incroci e Vicoli ciechi";
			case "CrossroadsUnlockMessageId":
				return "Questa espansione introduce nuovi tipi di carte nel tuo mazzo e aumenta il numero di combinazioni possibili con gli Incroci, carte Luogo con quattro colori. Evita i Vicoli ciechi, carte non giocabili o scartabili manualmente. Districarsi nel Labirinto non è mai stato così emozionante!\n\nL'espansione include:\n- 6 carte Incrocio\n- 10 carte Vicolo cieco\n- 1 variante di gioco più difficile";
			case "CrossroadsActivateMessageId":
				return "Attiva questa espansione per aumentare il numero di combinazioni possibili con gli Incroci, carte Luogo con quattro colori. Evita i Vicoli ciechi, carte non giocabili o scartabili manualmente.\n\nL'espansione include:\n- 6 carte Incrocio\n- 10 carte Vicolo cieco\n- 1 variante di gioco più difficile";
			case "CrossroadsIntersectionToggleId":
				return "Gioca in modalità Intersezione (difficoltà elevata)";
			case "GlyphsActivateTitleId":
				return "I Glifi";
			case "GlyphsUnlockMessageId":
				return "Questa espansione introduce un nuovo tipo di carte nel tuo mazzo. Usa le carte Glifo per innescare potenti incantesimi e sbloccare le Porte all'istante. Ma non adagiarti troppo sugli allori: per scappare dal Labirinto dovrai aprire altre 4 Porte. Scopri subito e GRATIS il potere dei Glifi!\n\nL'espansione include:\n- 8 carte Glifo\n- 4 carte Porta";
			case "GlyphsActivateMessageId":
				return "Attiva questa espansione per utilizzare le carte Glifo per innescare potenti incantesimi e sbloccare le Porte all'istante. Mettere la porta all'ultima posizione 5 per sbloccarlo. Ma non adagiarti troppo sugli allori: per scappare dal Labirinto dovrai aprire altre 4 Porte.\n\nL'espansione include:\n- 8 carte Glifo\n- 4 carte Porta";
			case "ExpansionUnlockButtonId":
				return "Sblocca";
			// The label carries a "{0}" slot for a price. For example, string.Format with the
			// value "2,99 €" yields "Acquista per 2,99 €". ExpansionBuyNoPriceButtonId, further
			// down, is the variant with no slot.
			case "ExpansionBuyButtonId":
				return "Acquista per {0}";
			case "ExpansionActivateButtonId":
				return "Attiva";
			case "ExpansionDeactivateButtonId":
				return "Disattiva";
			case "RestorePurchasesButtonId":
				return "Ripristina acquisti";
			// PointsWordId and ResultsTimeSec are lower-case unit words, "punti" and "secondi".
			// They are meant to follow a number, not to stand alone as headings.
			case "PointsWordId":
				return "punti";
			case "ResultsTime":
				return "Tempo";
			case "ResultsTimeSec":
				return "secondi";
			case "IncentiviseCrossroadsPopupTitleId":
				return "Incroci e Vicoli ciechi";
			case "IncentiviseCrossroadsPopupMessageId":
				return "Stai facendo un ottimo lavoro con Onirim, viandante!\nVuoi saperne di più sull'espansione Incroci e Vicoli ciechi?";
			// The Crossroads rulebook uses five numbered title and description pairs after its
			// section name. CrossroadsMainTopic4TitleId and GlyphMainTopic3TitleId both return the
			// English word "Gameplay".
			case "CrossroadsRulesId":
				return "Incroci e Vicoli ciechi";
			case "CrossroadsMainTopic1TitleId":
				return "Componenti";
			case "CrossroadsMainTopic1DescriptionId":
				return "L'espansione Incroci e Vicoli ciechi contiene 16 carte aggiuntive:\n\n- 6 carte <b>Incrocio</b> (3 Sole, 2 Luna, 1 Chiave)\n- 10 carte <b>Vicolo cieco</b>";
			case "CrossroadsMainTopic2TitleId":
				return "Carte Incrocio";
			case "CrossroadsMainTopic2DescriptionId":
				return "Le <b>carte Incrocio</b> sono carte Luogo con quattro colori.\n\nTutte le regole che si applicano alle carte Luogo si applicano alle carte Incrocio.\n\nUna carta Incrocio può venire giocata come prima, seconda o terza carta di una serie di 3 carte dello stesso colore per ottenere una carta Porta dal mazzo; il colore delle altre due carte Luogo della serie determina il colore della Porta che puoi ottenere.\n\nQuando peschi una carta Porta, a prescindere dal suo colore, puoi scartare la carta Chiave Incrocio per ottenere la carta Porta pescata.";
			case "CrossroadsMainTopic3TitleId":
				return "Carte Vicolo cieco";
			case "CrossroadsMainTopic3DescriptionId":
				return "Le carte Vicolo cieco sono carte Luogo, ma hanno delle caratteristiche particolari a differenza di quest'ultime:\n\n- Non si possono mai giocare sul tavolo.\n\n- Non si possono mai scartare \"una alla volta\": se peschi una carta Vicolo cieco, devi tenerla in mano fino alla fine della partita, altrimenti devi scartare tutta la mano sbarazzandoti di un Incubo o innescando una Fuga (vedi la prossima sezione).\n\n- Quando peschi una carta Incubo, se come penalità scegli di scoprire le prime 5 carte del mazzo, le carte Vicolo cieco vengono considerate carte Sogno: non vengono scartate, ma finiscono nel Limbo.";
			case "CrossroadsMainTopic4TitleId":
				return "Gameplay";
			case "CrossroadsMainTopic4DescriptionId":
				return "È uguale al gioco di base, con le seguenti eccezioni:\n\nNella fase 1, hai un'ulteriore opzione: innescare una <b>Fuga</b>.\n\n<b>Fuga</b>: scarta la tua mano e pesca una nuova mano di 5 carte.\n\nNota: questo è l'unico modo che hai per sbarazzarti di tua iniziativa delle carte Vicolo cieco della tua mano. Quelle carte andranno nel mucchio scartato.";
			case "CrossroadsMainTopic5TitleId":
				return "Variante: Intersezione";
			case "CrossroadsMainTopic5DescriptionId":
				return "Gioca seguendo questa regola per una partita più difficile: la carta Incrocio si può giocare solo come seconda carta di una serie. Ovviamente è possibile scartarla.";
			// The Oniverse rulebook mixes numbering: OniverseSubTopic1 sits between MainTopic3 and
			// MainTopic4, and MainTopic6 to MainTopic13 each describe one character. The order of
			// these cases has no effect on lookup.
			case "OniverseRulesId":
				return "La Porta dell'Oniverso";
			case "OniverseMainTopic1TitleId":
				return "Componenti";
			case "OniverseMainTopic1DescriptionId":
				return "L'espansione Porta dell'Oniverso contiene 17 carte aggiuntive:\n\n- 16 carte <b>Abitante dell'Oniverso</b> \n- 1 carta <b>Porta dell'Oniverso</b>";
			case "OniverseMainTopic2TitleId":
				return "Ulteriori condizioni di vittoria";
			case "OniverseMainTopic2DescriptionId":
				return "Per vincere il gioco devi avere, oltre alle 8 carte Porta del gioco di base, anche la carta Porta dell'Oniverso. La carta Porta dell'Oniverso può sostituire uno qualsiasi dei quattro colori. Per cercarla, devi avere una serie di tre carte di uno stesso colore nel Labirinto; una volta che l'avrai pescata, puoi scartare qualsiasi Chiave per tenerla.";
			case "OniverseMainTopic3TitleId":
				return "Gameplay";
			case "OniverseMainTopic3DescriptionId":
				return "Come per il gioco base. Le carte Abitante dell'Oniverso sono Carte Sogno. Tutte le regole che si applicano alle Carte Sogno si applicano anche alle Carte Abitante, con una sola eccezione: quando peschi una carta Abitante (nella fase 2) devi immediatamente decidere se vuoi convocare questo Abitante.";
			case "OniverseSubTopic1TitleId":
				return "Abitanti nel mazzo";
			case "OniverseSubTopic1DescriptionId":
				return "Delle 16 carte Abitante a disposizione, 8 vengono scelte a caso e aggiunte al mazzo prima di ogni partita.";
			case "OniverseMainTopic4TitleId":
				return "Convocare un Abitante";
			case "OniverseMainTopic4DescriptionId":
				return "Scegli una carta della tua mano e scartala per poter mettere l'Abitante di fronte a te. Una volta in gioco, potrai usarne le abilità speciali. Non c'è limite al numero di carte Abitante che puoi avere di fronte a te.\n\nSe non vuoi (o non puoi) scartare una carta per convocare l'Abitante, questo verrà scartato senza produrre alcun effetto.";
			case "OniverseMainTopic5TitleId":
				return "Nota";
			case "OniverseMainTopic5DescriptionId":
				return "- Scartando una carta per tenere una carta Abitante rimarrai con 3 carte (o meno) in mano: come sempre, nel completare la mano, assicurati di pescare una carta dopo l'altra\n\n- Se stai giocando con l'espansione \"Incroci e Vicoli ciechi\", non puoi scartare una carta Vicolo cieco per ottenere una carta Abitante.";
			case "OniverseMainTopic6TitleId":
				return "L'Architetto";
			// The character titles in this rulebook, such as "L'Architetto", repeat the
			// DenizenNameId texts further down as separate literals. A renamed character needs
			// both places edited.
			case "OniverseMainTopic6DescriptionId":
				return "Puoi giocare una carta che mostra lo stesso simbolo dell'ultima carta giocata nel Labirinto. Scarta l'Architetto.";
			case "OniverseMainTopic7TitleId":
				return "Il Ciclobot";
			case "OniverseMainTopic7DescriptionId":
				return "Scambia una carta Luogo della tua mano con una carta Luogo della pila degli scarti. Scarta il Ciclobot.";
			case "OniverseMainTopic8TitleId":
				return "Le Scoiattospie";
			case "OniverseMainTopic8DescriptionId":
				return "Guarda le prime 5 carte del mazzo e rimettile a posto nell'ordine che preferisci. Scarta le Scoiattospie.";
			case "OniverseMainTopic9TitleId":
				return "Il Cacciatore con arpione";
			case "OniverseMainTopic9DescriptionId":
				return "Scarta il Cacciatore con arpione per scoprire le prime 5 carte del mazzo. Scarta tutte le carte Incubo presenti fra le carte scoperte e rimetti le carte rimanenti in fondo al mazzo nell'ordine che preferisci.";
			case "OniverseMainTopic10TitleId":
				return "L'Uccello martello";
			case "OniverseMainTopic10DescriptionId":
				return "Scarta l'ultima carta giocata nella tua fila Labirinto, insieme a tutte le carte dello stesso colore giocate subito prima di essa. Scarta l'Uccello martello.";
			case "OniverseMainTopic11TitleId":
				return "Il Caos cromatico";
			case "OniverseMainTopic11DescriptionId":
				return "Puoi scegliere di sbloccare una Porta usando una serie di tre carte Luogo o una Chiave di colore diverso da quello della Porta. Scarta il Caos cromatico.";
			case "OniverseMainTopic12TitleId":
				return "Lo Specchio";
			case "OniverseMainTopic12DescriptionId":
				return "Metti una carta Incubo appena pescata nel Limbo, senza risolverla. Scarta lo Specchio.";
			case "OniverseMainTopic13TitleId":
				return "Tesoriere pentito";
			case "OniverseMainTopic13DescriptionId":
				return "Metti una carta della tua mano sotto il Tesoriere pentito, poi la tua mano sarà completata come se avessi giocato o scartato la carta in questione.\n\nD'ora in poi, questa carta non sarà considerata come parte della tua mano (non viene influenzata da Incubi, Premonizioni oscure né Fughe), ma potrai ancora giocarla o scartarla quando vuoi, al posto di una carta della tua mano. Quando lo fai, il Tesoriere pentito sarà scartato.";
			// ButtonScoringId is the title for the long ContentBaseGameId text. ButtonExpansionsId
			// returns "Punteggio", the same word as LeaderboardScoreId, even though the two keys
			// are named differently.
			case "ButtonScoringId":
				return "Gioco classico e modalità Sfida ai punti";
			// The scoring rules, including the time bonus and the card bonus formula, appear here
			// only as display text. This method computes no score, so changing these numbers
			// changes only what the player reads.
			case "ContentBaseGameId":
				return "Ci sono due modalità di gioco in Onirim: gioco classico e modalità Sfida ai punti.\n\nGioco classico\nÈ la modalità di gioco originale: esci dal Labirinto alla tua velocità secondo le regole normali.\n\nSfida ai punti\nMentre tenti di uscire dal Labirinto, usa strategie e combinazioni ingegnose per ottenere un punteggio alto. Competi per i primi posti in classifiche mondiali.\n\nPunteggio\nSerie di 3 carte:\n10 punti per Sole\n20 punti per Luna\n50 punti per Chiave\n\nOgni serie successiva (senza carte in mezzo):\n+100/+200/+300 punti e così via\nOgni serie successiva dello stesso colore:\n+100/+200/+300 punti e così via\n\nSbloccare una porta con Chiave: 100 punti\nScartare un Incubo con Profezia: 200 punti\n\nFine partita: punti bonus per carte e tempo rimanenti.\nIl bonus per il tempo inizia a 600 e diminuisce di 0,5 punti per ogni secondo, fino a 0.\nBonus per le carte: (carte rimaste)/(carte nel mazzo all'inizio)*7600.";
			case "ButtonExpansionsId":
				return "Punteggio";
			// Both expansion scoring texts end with a space after the final full stop. The space
			// is part of the returned string.
			case "ContentGlyphId":
				return "Nella modalità Sfida ai punti puoi ottenere punti aggiuntivi per le seguenti azioni.\n\nSerie di 3 carte:\n70 punti per ogni Glifo usato\n\nPunti specifici dell'evento\n200 punti per ogni Porta sbloccata con un Incantesimo. ";
			case "ContentCrossroadsId":
				return "Nella modalità Sfida ai punti puoi ottenere punti aggiuntivi per le seguenti azioni.\n\nPunti specifici dell'evento\n150 punti per ogni Porta sbloccata con una Chiave Incrocio\n200 punti per ogni Vicolo cieco scartato con una Profezia\n\nVariante Intersezione\n\nSerie di 3 carte:\n30 punti aggiuntivi se viene usato un Incrocio. ";
			// Each restore-purchases result has its own title key, and the four titles return the
			// same phrase "Ripristinare gli acquisti". Only the message keys tell success,
			// failure, nothing found and an uninitialised billing system apart.
			case "RestorePurchasesSuccessTitleId":
				return "Ripristinare gli acquisti";
			case "RestorePurchasesSuccessMessageId":
				return "Gli acquisti sono stati ripristinati con successo!";
			case "RestorePurchasesFailTitleId":
				return "Ripristinare gli acquisti";
			case "RestorePurchasesFailMessageId":
				return "Ripristino degli acquisti non è riuscito.";
			case "RestorePurchasesNothingTitleId":
				return "Ripristinare gli acquisti";
			case "RestorePurchasesNothingMessageId":
				return "Nessun acquisto per il ripristino trovato.";
			case "RestorePurchasesInitTitleId":
				return "Ripristinare gli acquisti";
			case "RestorePurchasesInitMessageId":
				return "Sistema di fatturazione non inizializzato.";
			case "OniverseActivateTitleId":
				return "La Porta dell'Oniverso";
			case "OniverseUnlockMessageId":
				return "Questa espansione introduce nel mazzo 8 nuovi tipi di carte e una Porta in più. Convoca fino a 8 Abitanti per ottenere poteri aggiuntivi e usare le loro abilità speciali. Dovrai aprire una Porta in più, chiamata Porta dell'Oniverso, che può essere abbinata a uno qualsiasi dei quattro colori!\n\nL'espansione include:\n- 16 carte Abitanti dell'Oniverso\n- 1 carta Porta dell'Oniverso";
			case "OniverseActivateMessageId":
				return "Attiva questa espansione per aggiungere 8 nuove carte Abitante più una nuova Porta. Ogni Abitante possiede un'abilità speciale che puoi sfruttare una volta per ottenere più opzioni. Consulta le regole per sapere esattamente di quali abilità dispongano. Dovrai sbloccare 1 Porta in più, chiamata Porta dell'Oniverso, che è multicolore.";
			case "ExpansionBuyNoPriceButtonId":
				return "Compra";
			// The resolution dialog keys belong to a confirm-or-revert prompt. ResolutionConfirmId
			// and ResolutionRestoreId are its two buttons.
			case "ResolutionLabelId":
				return "Risoluzione";
			case "ResolutionTitleId":
				return "Risoluzione modificata";
			// The "{0}" slot is followed directly by the letter s. A caller formatting with 15
			// gets "fra 15s.", so only a bare number should be passed, not text that already
			// includes the unit.
			case "ResolutionMessageId":
				return "Vuoi mantenere questa risoluzione? La risoluzione precedente sarà automaticamente ripristinata fra {0}s.";
			case "ResolutionConfirmId":
				return "Conferma";
			case "ResolutionRestoreId":
				return "Ripristina";
			case "ResolutionFullscreenLabelId":
				return "Schermo intero";
			case "AchievementsButtonId":
				return "OBIETTIVI";
			// These two labels each take two composite-format slots. For example,
			// string.Format(text, 3, 10) on the first gives "Sbloccati: 3/10". Both arguments must
			// be supplied, or formatting throws a FormatException.
			case "AchievementsTotalUnlockedId":
				return "Sbloccati: {0}/{1}";
			case "AchievementsPointsUnlockedId":
				return "Punti: {0}/{1}";
			// These four keys return web addresses instead of Italian wording. The string is used
			// exactly as written, so any edit has to keep it a complete address.
			case "SocialLinkFacebookId":
				return "https://www.facebook.com/rentabex/";
			case "SocialLinkTwitterId":
				return "https://twitter.com/rentabex/";
			case "SocialLinkInstagramId":
				return "https://www.instagram.com/rentabex/";
			case "SocialLinkYoutubeId":
				return "https://www.youtube.com/rentabex/";
			case "IncentiviseOniversePopupTitleId":
				return "La Porta dell'Oniverso";
			case "IncentiviseOniversePopupMessageId":
				return "Stai facendo un ottimo lavoro con Onirim, viandante!\nVuoi saperne di più sull'espansione Porta dell'Oniverso?";
			// The three achievement-viewer buttons each name a different platform service inside
			// the literal.
			case "AchievementsGooglePlayId":
				return "Mostra su Google Play Games";
			case "AchievementsItunesPlayId":
				return "Mostra su Game Center";
			case "AchievementsSteamId":
				return "Mostra su Steam";
			// The achievement keys use several prefixes: AchTitle and AchDesc, and also
			// AchievTitle1Id and AchievDesc1Id. Titles and descriptions pair only by the shared
			// suffix, and each spelling must match the caller's key exactly.
			case "AchTitleTutorial":
				return "Sogniamo!";
			case "AchDescTutorial":
				return "Completa il tutorial.";
			case "AchievTitle1Id":
				return "Svegliati";
			case "AchievDesc1Id":
				return "Vinci la tua prima partita.";
			// The counts in these descriptions, such as 10, 35 and 80 wins, are text only. This
			// method checks no progress, so changing a number here does not change when an
			// achievement is granted.
			case "AchTitleWinGamesLvl1":
				return "Sognatore incallito";
			case "AchDescWinGamesLvl1":
				return "Vinci 10 partite.";
			case "AchTitleWinGamesLvl2":
				return "Sognatore razionale";
			case "AchDescWinGamesLvl2":
				return "Vinci 35 partite.";
			case "AchTitleWinGamesLvl3":
				return "Re dei sogni";
			case "AchDescWinGamesLvl3":
				return "Vinci 80 partite.";
			case "AchTitleLose":
				return "Premio di consolazione";
			case "AchDescLose":
				return "Perdi 100 partite.";
			case "AchTitleHighscore":
				return "Sogno ricorrente";
			case "AchDescHighscore":
				return "Batti il tuo record precedente.";
			// The three score levels state their thresholds as text. Each of these literals ends
			// with a space after the full stop, and that space is kept in the returned string.
			case "AchTitleScoreLvl1":
				return "Sogni d'élite";
			case "AchDescScoreLvl1":
				return "Vinci la partita totalizzando 6.000 puntin ella modalità Sfida ai punti. ";
			case "AchTitleScoreLvl2":
				return "Sognatore famoso";
			case "AchDescScoreLvl2":
				return "Vinci la partita totalizzando 7.000 punti nella modalità Sfida ai punti. ";
			case "AchTitleScoreLvl3":
				return "Sognatore leggendario";
			case "AchDescScoreLvl3":
				return "Vinci la partita totalizzando 8.000 punti nella modalità Sfida ai punti. ";
			case "AchTitleCombo":
				return "Ciclo del sonno";
			case "AchDescCombo":
				return "Forma 3 sequenze di carte di fila.";
			case "AchTitleColorCombo":
				return "Sogni colorati";
			case "AchDescColorCombo":
				return "Forma 2 sequenze di carte dello stesso colore di fila.";
			case "AchTitleNightmareWays":
				return "Ora le ho viste tutte";
			case "AchDescNightmareWays":
				return "Vinci una partita risolvendo gli Incubi in ogni modo possibile.";
			case "AchTitleTriggerNightmares":
				return "Sonno paradossale";
			case "AchDescTriggerNightmares":
				return "Vinci una partita con 10 o più Incubi attivati.";
			case "AchTitleAllRedDoors":
				return "Notte rossa";
			case "AchDescAllRedDoors":
				return "Vinci una partita sbloccando le Porte rosse prima di tutte le altre.";
			case "AchTitleAllGreenDoors":
				return "Pollice verde";
			case "AchDescAllGreenDoors":
				return "Vinci una partita sbloccando le Porte verdi prima di tutte le altre.";
			case "AchTitleAllBlueDoors":
				return "Blu notte";
			case "AchDescAllBlueDoors":
				return "Vinci una partita sbloccando le Porte celesti prima di tutte le altre.";
			case "AchTitleAllBrownDoors":
				return "Come un libro aperto";
			case "AchDescAllBrownDoors":
				return "Vinci una partita sbloccando le Porte marroni prima di tutte le altre.";
			case "AchTitleAllColorsFirst":
				return "Pentola d'oro alla fine dell'arcobaleno";
			case "AchDescAllColorsFirst":
				return "Vinci una partita sbloccando prima una sola Porta per ogni colore.";
			case "AchTitleSpareCards":
				return "Schiaccia un pisolino...";
			case "AchDescSpareCards":
				return "Vinci una partita con 15 o più carte nel mazzo.";
			case "AchTitleResolveOnlyDoors":
				return "Custode della Porta";
			case "AchDescResolveOnlyDoors":
				return "Vinci una partita in cui usi solo Porte per risolvere gli Incubi.";
			case "AchTitleSequencesOnly":
				return "Insegui i tuoi sogni";
			case "AchDescSequencesOnly":
				return "Sblocca tutte le Porte usando solo sequenze di carte abbinate.";
			case "AchTitleKeysOnly":
				return "Scassinatore";
			case "AchDescKeysOnly":
				return "Sblocca tutte le Porte usando solo Chiavi.";
			case "AchTitleFewNightmares":
				return "Dolci sogni";
			case "AchDescFewNightmares":
				return "Vinci una partita senza attivare più di 5 Incubi.";
			case "AchTitleNoNightmares":
				return "Sono nel paese dei sogni!";
			case "AchDescNoNightmares":
				return "Vinci una partita senza attivare alcun Incubo.";
			case "AchTitleFullCombo":
				return "Progettazione perfetta";
			case "AchDescFullCombo":
				return "Vinci una partita senza carte non abbinate nel Labirinto.";
			case "AchTitleFewCardsFed":
				return "Affama le tue paure";
			case "AchDescFewCardsFed":
				return "Vinci una partita dando agli Incubi non più di 12 carte.";
			case "AchTitleFeedManyCards":
				return "Carburante per Incubi";
			case "AchDescFeedManyCards":
				return "Vinci una partita dando agli Incubi più di 36 carte.";
			case "AchTitleNoDiscards":
				return "Accettarsi";
			case "AchDescNoDiscards":
				return "Vinci una partita senza scartare manualmente alcuna carta.";
			// From here the achievements refer to the expansions, grouped by Glyph, Crossroads and
			// Oniverse content. Their texts use the same Italian card names as the rulebook
			// sections, such as "Incantesimo" and "Vicolo cieco".
			case "AchTitleIncantation":
				return "Esperto di incantesimi";
			case "AchDescIncantation":
				return "Sblocca una porta usando un incantesimo.";
			case "AchTitleFarmPropheciesIncantations":
				return "Mago";
			case "AchDescFarmPropheciesIncantations":
				return "Attiva 100 Profezie e Incantesimi.";
			case "AchTitleNoGlyphs":
				return "Custode dei Glifi";
			case "AchDescNoGlyphs":
				return "Vinci il gioco Glifi senza attivare incantesimi.";
			case "AchTitlePlayAllGlyphs":
				return "Graffitaro";
			case "AchDescPlayAllGlyphs":
				return "Vinci il gioco dopo aver messo tutti i Glifi del mazzo nel Labirinto.";
			case "AchTitleNoSunOrMoon":
				return "Strano luogo";
			case "AchDescNoSunOrMoon":
				return "Crea un abbinamento di 3 carte senza usare nessuna carta Sole o Luna.";
			case "AchTitleWinIntersection":
				return "Ma che ti passa per la testa?";
			case "AchDescWinIntersection":
				return "Vinci il gioco Incroci e Vicoli ciechi con la variante Intersezioni abilitata.";
			case "AchTitleCrossroadKey":
				return "Passepartout";
			case "AchDescCrossroadKey":
				return "Sblocca una porta con la Chiave Incrocio.";
			case "AchTitleDiscardNightmaresAndDeadEnds":
				return "Rullo compressore del progresso";
			case "AchDescDiscardNightmaresAndDeadEnds":
				return "Vinci il gioco Incroci e Vicoli ciechi distruggendo o risolvendo tutti i Vicoli ciechi e gli Incubi del mazzo.";
			case "AchTitleNoEscape":
				return "Nessuna via di fuga";
			case "AchDescNoEscape":
				return "Vinci il gioco Incroci e Vicoli ciechi senza mai attivare Fuga.";
			case "AchTitleEscape5DeadEnds":
				return "La grande fuga";
			case "AchDescEscape5DeadEnds":
				return "Attiva la Fuga per liberarti di 5 Vicoli ciechi in una volta.";
			case "AchTitleSequenceOfCrossroads":
				return "Possibilità infinite";
			case "AchDescSequenceOfCrossroads":
				return "Sblocca una Porta usando 3 carte Incrocio.";
			case "AchTitleAllDeadEndsEscaped":
				return "Inseguire i sogni";
			case "AchDescAllDeadEndsEscaped":
				return "Scarta tutti i Vicoli ciechi del mazzo solo attivando Fughe e vince il gioco.";
			case "AchTitleDeadEndsToNightmare":
				return "Combattere il fuoco con il fuoco";
			case "AchDescDeadEndsToNightmare":
				return "Dai 4 Vicoli ciechi a un Incubo.";
			case "AchTitleNextNightmare":
				return "Fatevi sotto";
			case "AchDescNextNightmare":
				return "Vinci una partita dopo aver posizionato un Incubo in cima al mazzo, usando una Profezia o le Scoiattospie.";
			case "AchTitleChromaticOnDrawn":
				return "Aberrazione cromatica";
			case "AchDescChromaticOnDrawn":
				return "Usa il Caos cromatico sulla Porta pescata per sbloccarla immediatamente con una Chiave.";
			// Some achievement titles, such as "Dream Team" and "Moby Dick", are returned as
			// written, without an Italian equivalent.
			case "AchTitleAllDenizens":
				return "Dream Team";
			case "AchDescAllDenizens":
				return "Convoca e usa ogni singolo Abitante almeno una volta.";
			case "AchTitleMaxDenizens":
				return "Rimpatriata";
			case "AchDescMaxDenizens":
				return "Vinci il gioco dopo avere convocato 8 Abitanti.";
			case "AchTitleRecycleLast":
				return "Ultimo della sua specie";
			case "AchDescRecycleLast":
				return "Dopo aver scartato tutte le carte di un tipo, usa il Ciclobot per recuperarne una.";
			case "AchTitleKeepKey":
				return "Custode delle Chiavi";
			case "AchDescKeepKey":
				return "Apri una Porta con una Chiave custodita dal Tesoriere.";
			case "AchTitleHammerCards":
				return "Martellate a mitraglia";
			case "AchDescHammerCards":
				return "Scarta almeno 5 carte di fila usando l'Uccello martello.";
			case "AchTitleTreasureUsedAfterTime":
				return "Investimento a lungo termine";
			case "AchDescTreasureUsedAfterTime":
				return "Gioca una carta conservata dal Tesoriere dopo almeno 20 turni.";
			case "AchTitleNoRallies":
				return "Lupo solitario";
			case "AchDescNoRallies":
				return "Vinci il gioco Porta dell'Oniverso senza convocare alcun Abitante.";
			case "AchTitleLastNightmareHarpooned":
				return "Moby Dick";
			case "AchDescLastNightmareHarpooned":
				return "Scarta l'ultimo Incubo del mazzo con il Cacciatore con arpione.";
			case "AchTitleNightmaresHarpooned":
				return "Caccia grossa";
			case "AchDescNightmaresHarpooned":
				return "Scarta almeno 3 Incubi con un singolo Cacciatore con arpione.";
			case "AchTitleThreeSame":
				return "Jackpot";
			case "AchDescThreeSame":
				return "Sblocca una porta con una sequenza di 3 carte con lo stesso simbolo usando l'Architetto.";
			case "AchTitleTwoTreasuresUsed":
				return "Tutto esaurito";
			case "AchDescTwoTreasuresUsed":
				return "Gioca consecutivamente due carte tenute da due Tesorieri.";
			case "AchTitleRecycleCrossroadKey":
				return "Antico manufatto";
			case "AchDescRecycleCrossroadKey":
				return "Usa il Ciclobot per recuperare una Chiave Incrocio scartata.";
			case "AchTitleCrossroadKeyDoor":
				return "Caleidoscopio";
			case "AchDescCrossroadKeyDoor":
				return "Sblocca la Porta dell'Oniverso con la Chiave Incrocio.";
			case "AchTitleIncantationOniverse":
				return "Portale per l'Oniverso";
			case "AchDescIncantationOniverse":
				return "Sblocca la Porta dell'Oniverso usando un Incantesimo.";
			case "AchTitleFewCardsLeftMirror":
				return "Specchio rotto";
			case "AchDescFewCardsLeftMirror":
				return "Usa lo Specchio per fermare un Incubo quando nel mazzo restano meno di 5 carte.";
			case "AchTitleAllDoorsGlyphs":
				return "Signore degli Incantesimi";
			case "AchDescAllDoorsGlyphs":
				return "Sblocca 8 Porte in una singola partita usando Incantesimi.";
			case "AchTitleKeySequenceGlyph":
				return "Tuttofare";
			case "AchDescKeySequenceGlyph":
				return "Sblocca 3 Porte dello stesso colore usando Chiave, sequenza di tre carte abbinate e Incantesimo.";
			case "AchTitleMirrorSameNightmare":
				return "Sala degli specchi";
			case "AchDescMirrorSameNightmare":
				return "Risolvi lo stesso Incubo con 2 Specchi.";
			case "AchTitleSquirrelsNightmareReorder":
				return "Fregato!";
			case "AchDescSquirrelsNightmareReorder":
				return "Evita un Incubo in arrivo usando le Scoiattospie per mettere una Porta o una carta Luogo de prima di esso e forzare un rimescolamento del mazzo.";
			case "AchTitleSameFirstLastCard":
				return "Fermalibri";
			case "AchDescSameFirstLastCard":
				return "Vinci una partita chiudendo il Labirinto con la stessa carta con cui hai iniziato.";
			// These two labels relate to linking an account with the platform service named in
			// them. SteamUnlinkErrorTitleId, further down, returns the same "Errore" title used by
			// the other error dialogs.
			case "BoundSteamAccountLabel":
				return "ID Steam";
			case "UnlinkSteamAccount":
				return "Scollega Steam";
			// Each character has a name key and a short-effect key. The short effects give a
			// condensed form of the matching OniverseMainTopic description without the final
			// instruction to discard the character.
			case "DenizenArchitectName":
				return "L'Architetto";
			case "DenizenArchitectShortInfo":
				return "Gioca una carta che mostra lo stesso simbolo dell'ultima carta giocata nel Labirinto.";
			case "DenizenCyclobotName":
				return "Il Ciclobot";
			case "DenizenCyclobotShortInfo":
				return "Scambia una carta Luogo della tua mano con una carta Luogo della pila degli scarti.";
			case "DenizenSquirrelSpiesName":
				return "Le Scoiattospie";
			// The short-info key for this character is spelled DenizenSquirrelSpiesShirtInfo,
			// unlike the ShortInfo suffix of the others. DenizenHarpoonHunterInfoShort, just
			// below, uses yet another order. Callers have to pass these exact spellings to get the
			// Italian text.
			case "DenizenSquirrelSpiesShirtInfo":
				return "Guarda le prime 5 carte del mazzo e rimettile a posto nell'ordine che preferisci.";
			case "DenizenHarpoonHunterName":
				return "Il Cacciatore con arpione";
			case "DenizenHarpoonHunterInfoShort":
				return "Scopri le prime 5 carte del mazzo. Scarta tutte le carte Incubo presenti fra le carte scoperte e rimetti le carte rimanenti in fondo al mazzo nell'ordine che preferisci.";
			case "DenizenHammerbirdName":
				return "L'Uccello martello";
			case "DenizenHammerbirdShortInfo":
				return "Scarta l'ultima carta giocata nella tua fila Labirinto, insieme a tutte le carte dello stesso colore giocate subito prima di essa.";
			case "DenizenChromaticChaosName":
				return "Il Caos cromatico";
			case "DenizenChromaticChaosShortInfo":
				return "Sblocca una Porta usando serie di tre carte Luogo o una Chiave di colore diverso da quello della Porta.";
			case "DenizenMirrorName":
				return "Lo Specchio";
			case "DenizenMirrorShortInfo":
				return "Metti una carta Incubo appena scartata nel Limbo, senza risolverla.";
			case "DenizenTreasureKeeperName":
				return "Tesoriere pentito";
			case "DenizenTreasureKeeperShortInfo":
				return "Metti una carta della tua mano sotto il Tesoriere pentito. Giocala o scartala quando vuoi, al posto di una carta della tua mano.";
			case "SteamUnlinkErrorTitleId":
				return "Errore";
			// These settings labels, for animation speed and frame limiting, are short phrases.
			// "FPS" stays as the abbreviation.
			case "AnimationsSpeedId":
				return "Velocità di animazione";
			// The leaderboard filters come as two pairs: game mode (classic or score attack) and
			// period (weekly or all time). LeaderboardGamesWonId repeats the wording of TotalWonId
			// as a separate literal.
			case "LeaderboardClassicId":
				return "Gioco classico";
			case "LeaderboardScoreAttackId":
				return "Sfida ai punti";
			case "LeaderboardWeekly":
				return "Settimanale";
			case "LeaderboardAllTime":
				return "Generale";
			case "LeaderboardGamesWonId":
				return "Partite vinte";
			case "FPSLimiterId":
				return "Limita FPS";
			// This heading ends with a colon, so a list of characters is meant to follow it.
			case "DenizensFromDeckTitleId":
				return "Hai visto i seguenti Abitanti nel mazzo di carte da pescare:";
			// Any key without a case, and null, ends here, and the input is returned unchanged. A
			// caller can therefore tell an unknown key by the raw key text appearing instead of a
			// translation. For example, GetString("UnknownKey") returns "UnknownKey".
			default:
				return id;
			}
		}
	}
}

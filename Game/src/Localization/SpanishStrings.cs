/*
 * Supplies the game's Spanish interface and rules text by overriding one lookup method inherited
 * from DefaultStrings. A caller passes a string key, and GetString matches it against a long
 * switch of constant keys. It returns the Spanish literal for that key, or the key itself when
 * nothing matches. The method reads no instance state, so the result for a given key depends only
 * on the key. Keys fall into groups: menus, statistics, rulebook pages, guided tutorial captions,
 * expansions, account dialogs, scoring, achievements and expansion character cards. Several groups
 * use numbered keys whose title and description entries share a number.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Localization
{
	/// <summary>
	/// Spanish translation table derived from DefaultStrings. The only member it overrides is
	/// GetString, so any other public behaviour a caller relies on comes from the base class.
	/// </summary>
	public class SpanishStrings : DefaultStrings
	{
		static Dictionary<string, int> textHash;

		public SpanishStrings ()
		{

		}

		/// <summary>
		/// Maps a key to Spanish text by exact, case-sensitive ordinal comparison against the case
		/// labels, with no trimming or normalisation. A key such as "playid", or "PlayId" with a
		/// trailing space, misses and falls through to the final return. Example:
		/// GetString("PlayId") returns "JUGAR", while GetString("NoSuchKey") returns "NoSuchKey"
		/// unchanged. A null key matches no case label in a C# string switch, so it comes back as
		/// null instead of throwing. Tokens such as {0} or [version] inside a literal are returned
		/// as written; nothing is substituted here.
		/// </summary>
		override public string GetString(string id)
		{
			// Each case returns at once, so no case falls into another and the order of the cases
			// never changes a result. C# rejects two identical constant labels in one switch at
			// compile time, so every key appears exactly once. Adding a key that already exists
			// somewhere in this list stops the build instead of quietly shadowing the earlier
			// text.
			switch (id)
			{
				// Main-menu button labels are written in capitals inside the literals themselves.
				// The method never changes letter case, so a differently cased form of the same
				// word needs a key of its own.
				case "PlayId": return "JUGAR";
				case "NewGameId": return "NUEVA PARTIDA";

				// The two game-mode names here reappear with different casing under the
				// leaderboard keys near the end. Every key carries its own literal, so rewording
				// one of them leaves the others as they are.
				case "ClassicGameId": return "PARTIDA CLÁSICA";
				case "ScoreAttackId": return "ATAQUE DE PUNTUACIÓN";
				case "ResumeGameId": return "CONTINUAR";
				case "TutorialId": return "TUTORIAL";
				case "MoreId": return "MÁS";
				case "StatisticsId": return "ESTADÍSTICAS";
				case "MoreGamesId": return "MÁS JUEGOS";
				case "CreditsId": return "CRÉDITOS";
				case "RulebooksId": return "REGLAS";
				case "OptionsId": return "OPCIONES";

				// Quit and in-game navigation labels. Like the other menu buttons, they are plain
				// literals with no formatting tokens or markup.
				case "QuitGameId": return "SALIR DEL JUEGO";

				case "BackId": return "VOLVER";
				case "NextId": return "SIGUIENTE";
				case "PreviousId": return "ANTERIOR";
				case "RestartId": return "REINICIAR";

				case "QuitToMainId": return "MENÚ PRINCIPAL";
				// LanguageId is the only entry in this group written in Spanish. The
				// language-choice entries after it give each language's name in that language's
				// own spelling, so the Spanish table lists every option under its native name.
				case "LanguageId": return "Idioma";
				case "EnglishId": return "English";
				case "FrenchId": return "Français";
				case "SpanishId": return "Español";
				case "ItalianId": return "Italiano";
				case "GermanId": return "Deutsch";
				// Label for the option that detects games that can no longer be won. The returned
				// words carry no on/off state; this method only supplies the text.
				case "LossDetectionId": return "Detector de partidas imposibles";

				// Audio option labels, in sentence case rather than the upper case used by the
				// menu buttons above.
				case "MusicId": return "Música";
				case "SoundId": return "Sonido";

				//CREDITOS
				case "AuthorId": return "Game Design";
				// Most credit role labels in this group are returned in English rather than
				// Spanish; ArtworkId is the exception. They are plain literals, so changing their
				// language means editing only these return values.
				case "ProgrammingAndDesignId": return "Programming and Design";
				case "GraphicDesignId": return "Graphic Design";
				case "DigitalExecutiveProducerId": return "Digital Executive Producer";
				case "ArtworkId": return "Imágenes";
				// Returns the bracketed token [version] verbatim inside the text. No substitution
				// happens in this method, so the token reaches the caller exactly as spelled here.
				case "VersionId": return "Version:[version]";

				//estadisticas
				case "TotalPlayedId": return "Partidas totales";
				// Statistics screen labels. GamesId and CardsId are short lower-case words rather
				// than headings. The trailing period in GamesId is part of its abbreviation and
				// part of the returned text.
				case "TotalWonId": return "Partidas ganadas";
				case "WinningRatioId": return "Porcentaje de victorias";
				case "BestRemainingId": return "Mejor partida";
				case "AverageRemainingId": return "Partida media";
				case "GamesId": return "partid.";
				case "CardsId": return "cartas";
				case "ResetId": return "Restablecer";

				//Confirmacion de stats
				case "ResetStatisticsConfirmationId": return "¿Confirmas que quieres restablecer tus estadísticas?";
				// Confirmation prompts. A Spanish question opens with an inverted question mark,
				// and both marks are characters of the literal. Nothing here adds punctuation, so
				// a rewording must keep them.
				case "TakingLossWarningId": return "Hay una partida en progreso. Si inicias una nueva partida, esta partida contará como derrota en tus estadísticas. ¿Continuar?";
				case "RestartTutorialWarningId": return "¿Confirmas que quieres reiniciar el tutorial desde el principio?";

				// Result messages. The opening inverted exclamation mark in YouWonId and the
				// trailing ellipsis in YouLostId are literal characters of the returned text.
				case "YouWonId": return "¡Has ganado!";
				case "YouLostId": return "Has perdido...";


				// Names the game without expansions. The expansion names used later (Los glifos,
				// Encrucijadas y callejones sin salida, La puerta al Oniverso) are typed into many
				// messages as literals rather than taken from one shared key. Renaming an
				// expansion therefore means editing every occurrence.
				case "BaseGameId": return "Juego básico";

				// Rulebook page titles numbered 1 to 13, with descriptions under the same numbers
				// below. Each key is looked up on its own and this method links nothing between a
				// title and its description, so any renumbering must be applied to both lists by
				// hand.
				case "MainTopic1TitleId": return "Resumen";
				case "MainTopic2TitleId": return "Elementos";
				case "MainTopic3TitleId": return "Contenido de la baraja";
				case "MainTopic4TitleId": return "El Laberinto";
				case "MainTopic5TitleId": return "Descubriendo Puertas";
				case "MainTopic6TitleId": return "Turnos";
				case "MainTopic7TitleId": return "Sacando cartas";
				case "MainTopic8TitleId": return "Profecías";
				case "MainTopic9TitleId": return "Pesadillas";
				case "MainTopic10TitleId": return "El Limbo";
				case "MainTopic11TitleId": return "Barajando el mazo";
				case "MainTopic12TitleId": return "La pila de descartes";
				case "MainTopic13TitleId": return "Fin de la partida";

				// Rule descriptions embed \n line breaks and <b>…</b> tags in the literal itself.
				// The tags are Unity rich-text bold markup. They render as bold only in a text
				// component with rich text enabled; elsewhere they show as literal characters.
				case "MainTopic1DescriptionId": return "Eres un onironauta, perdido en un misterioso Laberinto…\nTu objetivo: ¡encontrar las ocho Puertas oníricas!\n\nOnirim es un juego en solitario. El juego es tu rival.";
				// The counts in this text agree with each other: 58 location cards, 8 doors and 10
				// dream cards give 76. They are written as digits rather than computed, so a
				// different deck makeup would need this sum edited by hand.
				case "MainTopic2DescriptionId": return "El juego básico contiene 76 cartas:\n\n- 58 Cartas de <b>Lugar</b>\n- 8 Cartas de <b>Puerta</b>\n- 10 Cartas de <b>Sueño</b>";
				case "MainTopic3DescriptionId": return "Aquí están todas las cartas del juego básico:";
				// States the single placement rule: a played card may not share the symbol of the
				// card played just before it, and the base game has three symbols. The rule is
				// only described here; this method enforces nothing.
				case "MainTopic4DescriptionId": return "Tu construyes el <b>Laberinto</b>. Cada vez que juegas una carta, esta carta se coloca al final del <b>Laberinto</b>.\nSolo hay una regla de oro: la carta que juegas no puede tener el mismo símbolo que la última carta que has jugado.\nHay tres símbolos: el sol, la luna y la llave.";
				// Worked from this text: three consecutive cards of one colour earn a door, and a
				// fourth starts a new run instead of extending the old one. Doors therefore come
				// on the 3rd and 6th consecutive cards of a colour. Tutorial steps 45 and 46
				// repeat the same count.
				case "MainTopic5DescriptionId": return "Si la carta que acabas de jugar es la tercera consecutiva del mismo color, ¡consigues una Carta de <b>Puerta</b> de ese color! Esta Carta de <b>Puerta</b> se saca del <b>mazo</b> y se baraja el <b>mazo</b>.\n\n¡Atención!\nSi una carta es la cuarta consecutiva del mismo color, cuenta como la primera carta de una nueva serie del mismo color.";
				case "MainTopic6DescriptionId": return "Una vez que tengas cinco cartas en tu <b>mano</b>, tienes dos opciones: Jugar una carta en el <b>Laberinto</b> o descartar una carta.";
				// The section number mentioned inside this description is typed into the literal,
				// not derived from the topic keys. Reordering the topics does not update it.
				case "MainTopic7DescriptionId": return "Después de cada acción, se sacará una carta automáticamente del <b>mazo</b> para tu <b>mano</b>.\n- Las Cartas de <b>Lugar</b> serán colocadas en tu <b>mano</b>.\n- Las Cartas de <b>Sueño</b> crean situaciones que deben resolverse inmediatamente (más en la sección 8: Pesadillas)\n- Las Cartas de <b>Puerta</b> se mandan al <b>Limbo</b> directamente a menos que tengas una llave del mismo color en tu mano. Si es así, tienes la OPCIÓN de descubrir la <b>Puerta</b> inmediatamente descartando esa llave.";
				// Prophecy arithmetic from the text: reveal 5 cards, discard 1, and return the
				// other 4 in a chosen order.
				case "MainTopic8DescriptionId": return "Si descartas una carta con el símbolo de una <b>llave</b> en ella, lanzarás una <b>Profecía</b>.\nDurante la <b>Profecía</b>, miras las cinco primeras cartas del <b>mazo</b>, las ordenas, descartas una de ellas y vuelves a poner las otras cuatro en el <b>mazo</b>.";
				// Lists the four ways to resolve a nightmare, matching the count given in tutorial
				// step 29 and the four steps that follow it there.
				case "MainTopic9DescriptionId": return "Cuando sacas una Carta de <b>Pesadilla</b>, tienes que elegir una de estas cuatro opciones:\n- Descartar la <b>mano</b> entera y sacar cinco Cartas de <b>Lugar</b> del <b>mazo</b>. Las Cartas de <b>Puerta</b> y las de <b>Sueño</b> se envían al <b>Limbo</b>.\n- Descubrir las cinco primeras cartas del <b>mazo</b>: descarta todas estas cartas, excepto las Cartas de <b>Sueño</b> y de <b>Puerta</b>, que se ponen en el <b>Limbo</b>.\n- Descartar una carta de <b>llave</b> de tu <b>mano</b>.\n- Enviar una de tus <b>Puertas</b> descubiertas al <b>Limbo</b>.";
				case "MainTopic10DescriptionId": return "El <b>Limbo</b> es un espacio temporal para las cartas que van a ser barajadas de nuevo en el <b>mazo</b> al final del turno.";
				// Gives the two shuffle triggers: finding a door through a three-card run, or
				// completing the hand with location cards while the Limbo holds cards.
				case "MainTopic11DescriptionId": return "El <b>mazo</b> debe barajarse cuando descubres una <b>Puerta</b> al colocar tres cartas del mismo color consecutivas en el <b>Laberinto</b> O cuando tu <b>mano</b> está completa con Cartas de <b>Lugar</b> y hay cartas en el <b>Limbo</b>.";
				case "MainTopic12DescriptionId": return "La <b>pila de descartes</b> está en la esquina inferior derecha del juego. Puedes arrastrar cartas a ella para descartarlas, o hacer clic para consultar su contenido.";
				// End conditions: victory when all 8 doors are found, defeat when a draw is needed
				// and the deck is empty. The expansion pages state higher door targets in their
				// own text (8 + 4 = 12 with Los glifos, 8 + 1 = 9 with La puerta al Oniverso),
				// while this base text keeps 8.
				case "MainTopic13DescriptionId": return "Victoria\nGanas si, en algún momento, las 8 Cartas de <b>Puerta</b> son descubiertas.\n\nDerrota\nPierdes si tienes que sacar una carta para completar tu <b>mano</b> y no quedan cartas en el <b>mazo</b>.";

				// Subtopic titles numbered 1 to 7, with descriptions under the same numbers below.
				// As with the main topics, each key is looked up independently.
				case "SubTopic1TitleId": return "Cartas de Lugar";
				case "SubTopic2TitleId": return "Cartas de Puerta";
				case "SubTopic3TitleId": return "Cartas de Sueño";
				case "SubTopic4TitleId": return "Jugando una carta";
				case "SubTopic5TitleId": return "Descartando una carta";
				case "SubTopic6TitleId": return "Importante";
				case "SubTopic7TitleId": return "Ten cuidado";

				case "SubTopic1DescriptionId": return "Los <b>Lugares</b> son sitios mágicos del <b>Laberinto</b> que tendrás que explorar durante tu búsqueda de las <b>Puertas</b> oníricas.\nEstas son las cartas que tendrás en tu <b>mano</b>. ¡Úsalas y descártalas hábilmente para conseguir las Cartas de <b>Puerta</b>!";
				case "SubTopic2DescriptionId": return "Las 8 <b>Puertas</b> oníricas son el objeto de tu búsqueda: abrir las 8 <b>Puertas</b> es el requisito para conseguir la victoria en el juego.";
				case "SubTopic3DescriptionId": return "Las Cartas de <b>Sueño</b> afectarán tu búsqueda de diferentes maneras. En el juego básico, solo encontrarás un tipo de Carta de <b>Sueño</b> durante tu búsqueda: <b>Pesadillas</b>.\n\nLas Cartas de <b>Pesadilla</b> están mezcladas con el resto del mazo.\nSacar dicha carta te obliga a elegir una penalización, lo cual compromete el éxito de tu aventura.";
				case "SubTopic4DescriptionId": return "Para jugar una carta, arrastra y suelta la carta de tu <b>mano</b> al <b>Laberinto</b>.";
				case "SubTopic5DescriptionId": return "Para descartar una carta, arrastra y suelta la carta de tu <b>mano</b> a la <b>pila de descartes</b>.";
				// These two entries cover a prophecy when fewer than five cards remain. With 3
				// cards left, all 3 are revealed, one is discarded and the other 2 are reordered.
				// If every revealed card is a door, the required discard loses the game.
				case "SubTopic6DescriptionId": return "Si quedan menos de cinco cartas en el <b>mazo</b>, todas esas cartas deben descubrirse. Aún así tendrás que descartar una de ellas y reordenar las cartas restantes.";
				case "SubTopic7DescriptionId": return "Si todas las cartas son <b>Puertas</b>, puesto que es obligatorio descartar una carta, automáticamente perderás la partida.";


				// Guided tutorial captions numbered 1 to 93. The number in each key is the only
				// ordering information these entries carry, and this method returns each caption
				// alone.
				case "GuidedTutorial1Id": return "Eres un onironauta, perdido en un misterioso Laberinto...";
				case "GuidedTutorial2Id": return "Tu objetivo: ¡encontrar las ocho <b>Puertas oníricas</b>!";
				case "GuidedTutorial3Id": return "Onirim es un juego en solitario. El juego es tu rival.";
				// States the hand size of five that the rule texts also use. The turn description
				// in main topic 6 assumes the same full hand.
				case "GuidedTutorial4Id": return "Esta es tu <b>mano</b>. Constará siempre de cinco cartas.";
				case "GuidedTutorial5Id": return "En cada turno debes jugar o descartar cartas, tu mano se irá completando hasta volver a tener cinco cartas automáticamente.";
				case "GuidedTutorial6Id": return "Hay tres tipos de cartas diferentes en el juego:\n - <b>Lugar</b>\n - <b>Puerta</b>\n - <b>Sueño</b>";
				case "GuidedTutorial7Id": return "Esta es una Carta de <b>Lugar</b>. Cada Carta de Lugar tiene un color y un símbolo.";
				case "GuidedTutorial8Id": return "Las Cartas de Lugar pueden ser de cuatro colores diferentes:\n - <b>Rojo</b> - <b>Verde</b>\n - <b>Azul</b> - <b>Marrón</b>\n\nY tienen tres símbolos diferentes:\n - <b>Sol</b> - <b>Luna</b>\n - <b>Llave</b>";
				case "GuidedTutorial9Id": return "Este es el <b>mazo</b>. Es de donde se sacan tus cartas. ¡Si el mazo se reduce hasta cero, pierdes la partida!";
				case "GuidedTutorial10Id": return "Este es el <b>Laberinto</b>. Es donde juegas las Cartas de Lugar para descubrir las Puertas oníricas.";
				case "GuidedTutorial11Id": return "Esta es la <b>pila de descartes</b>. Es donde descartas las cartas que no quieres jugar.";
				case "GuidedTutorial12Id": return "Estas son las 8 <b>Puertas oníricas</b>. ¡Encuéntralas todas, escapa del Laberinto y gana la partida!";
				case "GuidedTutorial13Id": return "Hay dos maneras de descubrir una Puerta onírica:\n - Jugar tres cartas del mismo color consecutivamente en el Laberinto.\n - Tener en la mano la llave del color correspondiente cuando saques una Puerta.";
				// From this step on, captions name the exact cards to play, such as a red sun and
				// then a red moon. The method checks nothing about the game state, so only the
				// wording ties a caption to the cards on screen.
				case "GuidedTutorial14Id": return "Ahora mismo, tienes tres cartas rojas en tu mano. Comienza la partida jugando un <b>sol rojo</b> en el Laberinto.";
				case "GuidedTutorial15Id": return "¡Estupendo! Recuerda que cada vez que juegas una carta, sacas otra de la baraja automáticamente.";
				case "GuidedTutorial16Id": return "Solo hay una <b>regla de oro</b> sobre el Laberinto: la carta que juegues no puede tener el mismo símbolo que la última carta que has jugado en el Laberinto.";
				case "GuidedTutorial17Id": return "Por ejemplo, no puedes jugar otro sol rojo ahora. Tendrás que jugar una luna o una llave.";
				case "GuidedTutorial18Id": return "Juega la carta de la <b>luna roja</b>.";
				case "GuidedTutorial19Id": return "Solo necesitas una carta más para desbloquear la Puerta. ¡Adelante, juega el segundo <b>sol rojo</b>!";
				case "GuidedTutorial20Id": return "¡Has abierto la Puerta roja! El color de la Puerta que has descubierto siempre será el mismo que el de las últimas tres cartas que has jugado en el Laberinto.";
				case "GuidedTutorial21Id": return "Después de descubrir la Puerta el mazo se vuelve a barajar.";
				// Two doors for each of four colours gives the 8 doors introduced in step 12. Step
				// 23 then says that once both doors of a colour are open, a run of that colour
				// only shuffles the deck.
				case "GuidedTutorial22Id": return "Hay dos Puertas por cada uno de estos colores: <b>rojo</b>, <b>azul</b>, <b>verde</b> y <b>marrón</b>.";
				case "GuidedTutorial23Id": return "Una vez que ambas Puertas del mismo color hayan sido descubiertas, el único efecto que producirá jugar tres cartas consecutivas del mismo coloro será barajar el mazo.";
				case "GuidedTutorial24Id": return "Sigue buscando una salida del Laberinto descubriendo otra Puerta.";
				case "GuidedTutorial25Id": return "Bien hecho. Ahora, intenta descubrir una Puerta verde.";
				case "GuidedTutorial26Id": return "Si comienzas jugando la llave verde, te quedarás atascado con dos soles verdes en la mano. Mejor juega un <b>sol verde</b> primero.";
				case "GuidedTutorial27Id": return "¡Oh, no! ¡Has sacado una Pesadilla! En el juego básico de Onirim, solo hay un tipo de Carta de Sueño: la Pesadilla.";
				case "GuidedTutorial28Id": return "-";
				case "GuidedTutorial29Id": return "Hay cuatro maneras diferentes de resolver una Carta de Pesadilla.";
				case "GuidedTutorial30Id": return "Primero, puedes descartar todas las cartas de tu mano.";
				case "GuidedTutorial31Id": return "Segundo, puedes descartar las primeras cinco cartas del mazo.";
				case "GuidedTutorial32Id": return "Tercero, si tienes una <b>llave</b> en tu mano, puedes descartarla.";
				case "GuidedTutorial33Id": return "Finalmente, si tienes al menos una Puerta descubierta, puedes mandarla al <b>Limbo</b>.";
				case "GuidedTutorial34Id": return "El Limbo es un espacio temporal para las cartas que serán barajadas de nuevo en el mazo al final del turno.";
				case "GuidedTutorial35Id": return "¡Usa la <b>llave azul</b> para deshacerte de esta Pesadilla!";
				case "GuidedTutorial36Id": return "Cuando eliges una de las cuatro opciones, debes confirmar tu elección seleccionando la zona resaltada.";
				case "GuidedTutorial37Id": return "Elige la tercera opción (la llave) y luego selecciona la <b>llave azul</b> para deshacerte de la Pesadilla.";
				case "GuidedTutorial38Id": return "Cuando te hayas deshecho de la Pesadilla, automáticamente sacarás cartas hasta que tu mano esté completa con Cartas de Lugar.";
				case "GuidedTutorial39Id": return "Cuando sacas una Puerta del mazo, pueden pasar dos cosas:";
				case "GuidedTutorial40Id": return "Si tienes una llave del mismo color que la Puerta que acabas de sacar en tu mano, ¡puedes descartarla inmediatamente y abrir la Puerta!";
				case "GuidedTutorial41Id": return "Si no tienes una llave del mismo color que la Puerta, la Puerta se va automáticamente al Limbo.";
				case "GuidedTutorial42Id": return "Cuando tu mano está completa de nuevo, todas las cartas del Limbo se barajan con el mazo.";
				// Ten nightmares in each game matches the 10 dream cards in the base deck count,
				// since step 27 says the nightmare is the only dream card in the base game.
				case "GuidedTutorial43Id": return "Hay 10 Cartas de Pesadilla mezcladas con el mazo en cada partida. Puedes ver cuantas Pesadillas quedan en tu mazo aquí:";
				case "GuidedTutorial44Id": return "Juega el <b>sol verde</b> para descubrir tu tercera Puerta onírica.";
				case "GuidedTutorial45Id": return "Recuerda que jugar una cuarta o quinta carta del mismo color consecutiva no produce ningún efecto.";
				case "GuidedTutorial46Id": return "Sin embargo, jugar una sexta carta del mismo color hará que descubras otra Puerta (si es que quedan Puertas por descubrir de ese color).";
				case "GuidedTutorial47Id": return "Ahora, tienes tres cartas azules en tu mano, pero para poder jugarlas todas, debes comenzar con un sol. Juega tu <b>luna roja</b> para poder cambiar.";
				case "GuidedTutorial48Id": return "Descubre la Puerta onírica azul.";
				case "GuidedTutorial49Id": return "¡La segunda Puerta verde! ¡Como tienes una <b>llave verde</b> en la mano, puedes descubrir la Puerta inmediatamente!";
				case "GuidedTutorial50Id": return "Para abrir la Puerta con tu llave, arrastra y suelta la Carta de Puerta en la zona de la derecha, donde está el símbolo de la llave.";
				case "GuidedTutorial51Id": return "-";
				case "GuidedTutorial52Id": return "Si por alguna razón no quisieras usar tu llave, también puedes arrastrar la Puerta a la zona de la izquierda. Esto dejará la Puerta en el Limbo.";
				case "GuidedTutorial53Id": return "Descubre la Puerta onírica azul.";
				case "GuidedTutorial54Id": return "Otra Pesadilla...";
				case "GuidedTutorial55Id": return "En vista de que no tienes una llave en este momento, deshazte de esta Pesadilla con la segunda opción (descartar las primeras cinco cartas del mazo).";
				case "GuidedTutorial56Id": return "Elige la segunda opción y descarta las primeras cinco cartas del mazo.";
				case "GuidedTutorial57Id": return "Selecciona el mazo para confirmar esta opción.";
				case "GuidedTutorial58Id": return "Cada Carta de Lugar que saques irá a la pila de descartes.";
				case "GuidedTutorial59Id": return "Cada Carta de Puerta o de Sueño que saques irá al Limbo.";
				case "GuidedTutorial60Id": return "¡Recuerda que las cartas en el Limbo solo pueden volver a barajarse en el mazo cuando hayas completado tu mano de nuevo!";
				case "GuidedTutorial61Id": return "¡Otra vez! Sí, esto puede pasar.";
				case "GuidedTutorial62Id": return "Intenta deshacerte de la Pesadilla usando la primera opción (descarta todas las cartas de tu mano).";
				case "GuidedTutorial63Id": return "Elige la primera opción y descarta tu mano completa para deshacerte de esta Pesadilla.";
				case "GuidedTutorial64Id": return "Selecciona tu mano para confirmar esta opción.";
				case "GuidedTutorial65Id": return "Cuando escoges esta opción, sacas una mano completa de Cartas de Lugar. Esto quiere decir que las Cartas de Puerta y de Sueño se van al Limbo.";
				case "GuidedTutorial66Id": return "Bien, no te interesa jugar ninguna de las cartas en tu mano ya que necesitas solo una carta azul más para conseguir la Puerta onírica azul.";
				case "GuidedTutorial67Id": return "Descarta cualquier carta arrastrándola a la pila de descartes, excepto la <b>llave verde</b>.";
				case "GuidedTutorial68Id": return "Incluso si ambas Puertas verdes han sido descubiertas, las llaves son poderosas, guárdalas para usarlas más tarde.";
				case "GuidedTutorial69Id": return "¡Sigue sin salir ninguna azul! Descarta otra más.";
				case "GuidedTutorial70Id": return "¡Por fin! Descubre la primera Puerta azul.";
				case "GuidedTutorial71Id": return "¡Excelente! Con cinco de ocho Puertas descubiertas vas camino de salir del Laberinto.";
				case "GuidedTutorial72Id": return "De todos modos, todavía quedan muchas Pesadillas en el mazo. Pueden arruinarte la partida.";
				case "GuidedTutorial73Id": return "Para mejorar considerablemente las oportunidades de descubrir las Puertas restantes, puedes lanzar una <b>Profecía</b>.";
				case "GuidedTutorial74Id": return "Para lanzar una Profecía, debes descartar una llave.";
				case "GuidedTutorial75Id": return "Descarta la <b>llave verde</b>.";
				case "GuidedTutorial76Id": return "Las profecías te permiten ver las cinco primeras cartas del mazo.";
				case "GuidedTutorial77Id": return "Ahora, elige una carta para descartarla y vuelve a ordenar las otras cuatro cartas como quieras.";
				case "GuidedTutorial78Id": return "¡Las Cartas de Puerta no pueden descartarse porque perderías el juego! ¡Pero de esta manera puedes deshacerte de las Pesadillas!";
				// Prophecy ordering rule: the rightmost card is discarded and the rest are drawn
				// left to right. Example: arranging A B C D E sends E to the discard pile and
				// makes A the next card drawn.
				case "GuidedTutorial79Id": return "La carta que pongas más hacia la derecha será descartada. Las cartas restantes saldrán en el orden en el que las has colocado (de izquierda a derecha).";
				case "GuidedTutorial80Id": return "Cuando hayas terminado de ordenarlas, haz clic en el mazo para concluir la Profecía.";
				case "GuidedTutorial81Id": return "¡Vamos a deshacernos de esta Pesadilla! (Arrástrala hasta el extremo derecho y luego selecciona el mazo).";
				case "GuidedTutorial82Id": return "Juega o descarta una carta.";
				case "GuidedTutorial83Id": return "En cualquier momento puedes ver los contenidos de la pila de descartes haciendo clic en ella.";
				case "GuidedTutorial84Id": return "Selecciona la pila de descartes en la esquina inferior derecha.";
				case "GuidedTutorial85Id": return "Mirar los descartes puede ser muy útil, especialmente cuando quedan pocas cartas en el mazo.";
				case "GuidedTutorial86Id": return "Cuando hayas terminado de mirar la pila de descartes, haz clic en la flecha, abajo a la izquierda, para cerrar esta vista.";
				case "GuidedTutorial87Id": return "¡Eso es todo lo que necesitas saber sobre el juego básico de Onirim!";
				case "GuidedTutorial88Id": return "*Recuerda, cada vez que tu mano esté completa tienes dos opciones: jugar o descartar una carta.";
				case "GuidedTutorial89Id": return "Aquí tienes tres últimos consejos para tus futuras partidas:";
				case "GuidedTutorial90Id": return "Primero, ¡no olvides que las llaves son muy poderosas! ¡Con las llaves puedes deshacerte de Pesadillas, descubrir Puertas inmediatamente, y lanzar profecías!";
				// Per-colour counts in this tip are 3 keys, 4 moons and 6 to 9 suns. Across four
				// colours that is 12 keys and 16 moons, so the 58 location cards of topic 2 leave
				// 58 − 12 − 16 = 30 suns, an average of 7.5 per colour and inside the stated
				// range.
				case "GuidedTutorial91Id": return "Segundo, ¡presta atención al número de cartas que quedan en tu mazo! Cada color tiene 3 llaves, 4 lunas, y de 6 a 9 soles. Consulta la página <b>Contenido de la baraja</b> de las reglas para más detalles.";
				case "GuidedTutorial92Id": return "Finalmente, durante una Profecía, si una de las cartas que sacas es una Puerta, puedes ponerla encima de todas si necesitas barajar el mazo.";
				case "GuidedTutorial93Id": return "¡Es hora de escapar del Laberinto! ¡Buena suerte!";

				// GLYPH EXPANSION
				case "GlyphRulesId":				return "Los glifos";

				// Rule pages for the glyph expansion, numbered 1 to 5 with matching title and
				// description keys. Their numbering is separate from the base rulebook's 1 to 13.
				case "GlyphMainTopic1TitleId":		return "Elementos";
				case "GlyphMainTopic1DescriptionId":return "La expansión Los glifos contiene 12 cartas adicionales:\n\n—\u00A08\u00A0cartas de <b>Glifo</b>\n—\u00A0y 4\u00A0cartas de <b>Puerta</b>.";

				case "GlyphMainTopic2TitleId":		return "Requisito de victoria adicional";
				// With this expansion the win needs 8 base doors plus 4 expansion doors, 12 in
				// total, as stated in the text.
				case "GlyphMainTopic2DescriptionId":return "Para poder ganar la partida, además de las 8\u00A0cartas de puerta del juego básico, deberás tener las 4\u00A0cartas de puerta de esta expansión sobre la mesa.";

				case "GlyphMainTopic3TitleId":		return "Mecánica del juego";
				// A glyph counts toward a three-card colour run like any location card. Two glyphs
				// may not be played in a row because they share a symbol, and discarding one
				// triggers an incantation.
				case "GlyphMainTopic3DescriptionId":return "Las cartas de glifo son cartas de lugar. Todas las reglas que se aplican a las cartas de lugar se aplican a las cartas de glifo. Una carta de glifo puede jugarse como parte de una serie de 3\u00A0cartas del mismo color para conseguir una carta de puerta del mazo. Ten en cuenta que las cartas de glifo tienen un símbolo diferente a los tres símbolos del juego básico (sol, luna y llave); y como con estos símbolos, está prohibido jugar dos cartas de glifo seguidas en la fila del laberinto.\n\nSi decides descartar una carta de glifo de tu mano (en la fase\u00A01: «jugar o descartar una carta»), lanzarás un encantamiento.";

				case "GlyphMainTopic4TitleId":		return "Encantamiento";
				// Incantation arithmetic: of the 5 revealed cards, one door goes to the fifth
				// position and the remaining 4 go to the bottom in a chosen order. With no door
				// among them, all 5 go to the bottom.
				case "GlyphMainTopic4DescriptionId":return "Levanta las primeras 5\u00A0cartas del mazo.\n\nSi hay al menos una carta de puerta entre esas\u00A05 cartas, pon una de esas cartas de puerta en la quinta posición justo y las 4\u00A0cartas restantes al final del mazo en el orden que desees. El color de la carta de puerta y el color de la carta de glifo no tienen por qué coincidir.\n\nSi no hay cartas de puerta entre esas 5\u00A0cartas, ponlas al final del mazo en el orden que desees.";

				case "GlyphMainTopic5TitleId":		return "Nota";
				case "GlyphMainTopic5DescriptionId":return "Las imágenes de las cartas de puerta de esta expansión son diferentes a las de las cartas de puerta del juego básico.\nCuando juegas con la expansión El libro de los pasos perdidos y hallados, esto no importa: fíjate solo en el color de la carta de puerta.";

				
				// COMP
				case "AccountWelcomeTitleId":				return "¡Te damos la bienvenida, onironauta!";
				// The NoGlyph variant adds the free-expansion offer to the plain welcome in
				// AccountWelcomeMessageId. Choosing between the two is up to the caller; this
				// method returns whichever one is requested.
				case "AccountWelcomeMessageNoGlyphId":      return "¡Inicia sesión o crea una cuenta de Nordadex y accede gratis a la nueva expansión!";
				case "AccountWelcomeMessageId":				return "¡Inicia sesión o crea una cuenta de Nordadex!";
				case "AccountWelcomeCreateButtonId":		return "Crear una cuenta";
				case "AccountWelcomeLoginButtonId":			return "¿Tienes ya una cuenta?";
				case "AccountWelcomeOrId":					return "o";

				case "LoginOrEmailTitleId":					return "Iniciar sesión";
				case "LoginOrEmailMessageId":				return "Escribe tu usuario o tu dirección de email.";
				case "LoginOrEmailPlaceholderId":			return "Usuario o email";
				// GenericButtonOkId and GenericButtonContinueId both return Vale. They are
				// separate keys, so changing one leaves the other as it is.
				case "GenericButtonOkId":					return "Vale";
				case "GenericButtonCancelId":				return "Cancelar";
				case "GenericButtonContinueId":				return "Vale";
				case "LoginOrEmailCreateButtonId":			return "Crear cuenta nueva";

				case "AccountFoundTitleId":					return "Escribir contraseña";
				case "AccountFoundMessageId":				return "Hemos encontrado tu cuenta.\nEscribe tu contraseña.";
				case "AccountFoundPlaceholderId":			return "Contraseña";
				case "AccountFoundResetPasswordId":			return "¿Has olvidado tu contraseña?";

				case "LoginSuccessTitleId":					return "Sesión iniciada";
				case "LoginSuccessMessageId":				return "Has iniciado sesión.";
				
				case "LoginErrorTitleId":					return "Error";
				// {0} is a composite-format placeholder kept in the literal and returned
				// untouched. A String.Format call on this text needs at least one argument,
				// otherwise it throws FormatException.
				case "LoginErrorMessageId":					return "No has podido iniciar sesión: {0}";
				case "ResetPasswordTitleId":				return "¿Restablecer contraseña?";
				case "ResetPasswordMessageId":				return "Te hemos enviado un mensaje de email. Sigue las instrucciones para recuperar tu contraseña.";
				case "AccountNotFoundTitleId":				return "Error";
				case "AccountNotFoundMessageId":			return "No hemos encontrado tu cuenta.";
				case "APIConnectionErrorTitleId":			return "Error";
				// This message names the account server by a host name written into the literal,
				// not built from any configured address, so a change of host means editing this
				// text.
				case "APIConnectionErrorMessageId":			return "No te has podido conectar a nordadex.net. Comprueba tu conexión a Internet o inténtalo más tarde.";
				case "LoginEmptyTitleId":					return "Error de usuario";
				case "LoginEmptyMessageId":					return "El campo de usuario no puede estar vacío.";
				case "ResetPasswordErrorTitleId":			return "Error";
				case "ResetPasswordErrorMessageId":			return "No se ha podido enviar el mensaje: {0}";
				
				// The three server-error titles share one exclamation. APIErrorMessageId carries a
				// {0} slot, while the no-response and timeout messages are complete sentences with
				// no slot.
				case "APIErrorTitleId":						return "¡Vaya!";
				case "APIErrorMessageId":					return "Error: {0}";
				case "APINullResponseTitleId":				return "¡Vaya!";
				case "APINullResponseId":					return "Error: ¡el servidor no responde!";
				case "APIRequestTimedOutTitleId":			return "¡Vaya!";
				case "APIRequestTimedOutMessageId":			return "Error: ¡la petición ha caducado!";

				// Toggle label for revealing the typed password. It is a plain phrase with no
				// state.
				case "ShowPasswordId":						return "Mostrar contraseña";

				case "CreateAccountTitleId":				return "¡Hola!";
				// A \n in the middle splits the greeting from the prompt for an email address,
				// giving two lines in one literal.
				case "CreateAccountEmailId":				return "¡Te damos la bienvenida a Nordadex Digital!\nEscribe tu dirección de email:";
				case "CreateAccountEmailPlaceholderId":		return "Email";
				case "CreateAccountPassPlaceholderId":		return "Contraseña";
				// Opt-in label for news mail. The bracketed clause limiting its scope is part of
				// the text.
				case "CreateAccountSpamId":					return "Noticias (solo actualizaciones y juegos nuevos)";

				case "CreateAccountLoginTitleId":			return "Creación de cuenta";
				case "CreateAccountLoginMessageId":			return "Elige un nombre de usuario y una contraseña para tu cuenta:";
				case "CreateAccountLoginPlaceholderId":		return "Nombre de usuario";
				case "CreateAccountWrongEmailTitleId":		return "Error";
				// Validation error pairs for account creation. Each title is a separate key even
				// where the wording is the same Error used by several other titles.
				case "CreateAccountWrongEmailMessageId":	return "Esta dirección de email no es correcta.";
                case "CreateAccountWrongPasswordTitleId":	return "Error";
				case "CreateAccountWrongPasswordMessageId":	return "El campo de la contraseña no puede estar vacío.";

				case "AccountCreatedTitleId":				return "Sesión iniciada";
				// The no-break space keeps 7 with días. The deletion period is stated in text
				// only; nothing in this method reads or enforces it.
				case "AccountCreatedMessageId":				return "¡Cuenta creada! \nComprueba tu bandeja de entrada de email y confirma el registro. Si no lo haces, la cuenta se eliminará en 7\u00A0días.";
				case "AccountNotCreatedTitleId":			return "Error";
				case "AccountNotCreatedMessageId":			return "No se ha podido crear la cuenta: {0}";
				
				case "OpenEditProfileTitleId":				return "Editar perfil";
				// The edit-profile and support prompts return the same message under different
				// keys, each paired with its own title key.
				case "OpenEditProfileMessageId":			return "Esto abrirá la página en tu navegador web. ¿Quieres continuar?";
	            case "OpenSupportTitleId":					return "Asistencia";
				case "OpenSupportMessageId":				return "Esto abrirá la página en tu navegador web. ¿Quieres continuar?";

				case "AccountResetPasswordId":				return "Restablecer contraseña";
				case "AccountEditProfileId":				return "Editar perfil";
				case "AccountSupportProfileId":				return "Asistencia";
				// Account menu actions. AccountResetPasswordId repeats the wording of an earlier
				// dialog title under a different key.
				case "AccountDisconnectProfileId":			return "Cerrar sesión";

				//INCEN
				case "GlyphsButtonIncentiviseTitleId":		return "Contenido bloqueado";
				// Prompts that offer to unlock the glyph expansion by signing in. Several of them
				// repeat the same sentence under separate keys, so changing the offer means
				// editing each one.
				case "GlyphsButtonIncentiviseMessageId":	return "Ahora mismo la expansión Los glifos está bloqueada. Puedes desbloquearla gratis iniciando sesión o creando una cuenta de Nordadex.";
				// A key may begin with a digit, as this one does; to the switch it is an ordinary
				// string and must be passed exactly as written.
				case "5LaunchesIncentiviseTitleId":			return "¡Contenido gratis!";
				case "5LaunchesIncentiviseMessageId":		return "¿Te gustaría desbloquear la expansión Los glifos gratis? Solo tienes que iniciar sesión con tu cuenta de Nordadex.";
				case "NewsFeedIncentiviseMessageId":		return "¡Desbloquea la expansión Los glifos ahora mismo!";
				case "GlyphsUnlockedTitleId":				return "¡Enhorabuena!";
				case "GlyphsUnlockedMessageId":				return "Has desbloqueado la expansión Los glifos.\nPuedes jugar a ella en el menú Jugar.\n\n¡Diviértete, onironauta!";
				case "GlyphsUnlockedConfirmationButtonId":	return "Cerrar";

				case "NotificationsId":						return "Notificaciones";
				// Button label joining a new game with the glyph expansion. The plus sign is a
				// literal character.
				case "GlyphsButtonId":						return "Juego nuevo + Los glifos";
				case "FirstGameIncentiviseTitleId":			return "Contenido bloqueado";
				case "FirstGameIncentiviseMessageId":		return "¿Te gustaría desbloquear la expansión Los glifos gratis? Solo tienes que iniciar sesión con tu cuenta de Nordadex.";
				case "PushPermissionRequestPopupTitleId":	return "¡Infórmate!";
				// Permission request text with its own yes and no labels. The yes and later
				// wording match the rating prompt's buttons further down, but they are separate
				// keys.
				case "PushPermissionRequestPopupMessageId":	return "¿Te gustaría recibir información sobre juegos de Nordadex y actualizaciones de Onirim?";
				case "PushPermissionRequestPopupYesId":		return "¡Claro!";
				case "PushPermissionRequestPopupNoId":		return "Quizás luego";

				case "TutorialTitleId":						return "Tutorial";
				// Suggests playing the tutorial before the first game. The yes/no answers are
				// presumably shown with the generic yes and no labels defined below.
				case "TutorialMessageId":					return "Te recomendamos encarecidamente que juegues al tutorial antes de jugar al juego. ¿Te gustaría jugar al tutorial ahora?";
				case "RatePopupMessageId":					return "Si has disfrutado de Onirim y quieres acceder a más contenido, ayúdanos a que nuestra comunidad crezca y danos una buena valoración.";
				case "RatePopupYesId":						return "¡Claro!";
				case "RatePopupLaterId":					return "Quizás luego";
				case "RatePopupNeverId":					return "No, gracias";
				// Social network names are proper names and stay untranslated. The link keys
				// further down return addresses rather than words.
				case "FacebookId":							return "Facebook";
				case "InstagramId":							return "Instagram";
				case "TwitterId":							return "Twitter";
				case "YoutubeId":							return "YouTube";
	            case "RatePopupTitleId":					return "Evaluación de Onirim";
	            case "QuitGamePopupTitleId":				return "Salir";
				case "QuitGamePopupMessageId":				return "¿Confirmas que quieres salir del juego?";
				case "GenericButtonYesId":					return "Sí";
				case "GenericButtonNoId":					return "No";

				// The colon is part of the returned text, so the label already ends with its own
				// punctuation.
				case "IngameScoreLabelId": 					return "PUNTUACIÓN:";
				case "LeaderboardButtonId":					return "CLASIFICACIÓN";
                case "LeaderboardRankId":					return "Puesto";
				case "LeaderboardPlayerId":					return "Jugador";
				case "LeaderboardGamesId":					return "Partidas";
				case "LeaderboardScoreId":					return "Puntuación";
				// Sign-in prompt for the leaderboard. It pairs with the upper-case button label
				// two entries later.
				case "LeaderboardSignInMessageId":			return "Inicia sesión con tu cuenta de Nordadex para acceder a la clasificación.";

				case "LeaderboardSignInButtonId": 			return "INICIAR SESIÓN";

				// These result keys have no Id suffix, unlike most others; a caller must use
				// exactly these strings.
				case "ResultsCardPoints": 					return "Puntuación base";
				case "ResultsCardsLeft": 					return "Bonus de cartas";
				case "ResultsTimeBonus": 					return "Bonus de tiempo";
				case "ResultsFinalScore": 					return "Puntuación final";
				case "ResultsBestScore": 					return "Mejor puntuación";
				case "ResultsWinRatio": 					return "Victorias";
				case "ResultsNewHighscoreId": 				return "Nuevo récord";
				case "ResultsPreviousBestId": 				return "Récord anterior";

				// Name and promotional texts for the crossroads expansion. The unlock and activate
				// messages list the same contents: 6 crossroads, 10 dead ends and one harder
				// variant.
				case "CrossroadsActivateTitleId":			return "Encrucijadas y callejones sin salida";
				case "CrossroadsUnlockMessageId":			return "Esta expansión añade nuevos tipos de carta a tu mazo. Aumenta la cantidad de combinaciones posibles mediante las encrucijadas: cartas de lugar que tienen los cuatro colores a la vez. Evita los callejones sin salida, ya que estas cartas no se pueden jugar o descartar como las demás. ¡Explorar el laberinto es más emocionante que nunca!\n\nLa expansión incluye:\n— 6 cartas de encrucijada\n— 10 cartas de callejón sin salida\n— 1 variante con mayor dificultad";
				case "CrossroadsActivateMessageId":			return "Active esta expansión para aumentar la cantidad de combinaciones posibles mediante las encrucijadas: cartas de lugar que tienen los cuatro colores a la vez. Evita los callejones sin salida, ya que estas cartas no se pueden jugar o descartar como las demás.\n\nLa expansión incluye:\n— 6 cartas de encrucijada\n— 10 cartas de callejón sin salida\n— 1 variante con mayor dificultad";
				// Label for the harder intersection variant described in crossroads topic 5.
				case "CrossroadsIntersectionToggleId":		return "Jugar con reglas de intersección (mayor dificultad)";

				case "GlyphsActivateTitleId":				return "Los glifos";
				case "GlyphsUnlockMessageId":				return "Esta expansión añade un nuevo tipo de carta a tu mazo. Usa cartas de glifo para desatar poderosos encantamientos y abrir puertas al instante. Pero no te confíes demasiado, porque deberás abrir 4 puertas más que antes para escapar del laberinto. ¡Descubre gratis el poder de los glifos!\n\nLa expansión incluye:\n— 8 cartas de glifo\n— 4 cartas de puerta";
				// Activate text for the glyph expansion. It restates the 8 glyphs and 4 doors of
				// the unlock text and adds the rule that the door must go to the fifth position.
				case "GlyphsActivateMessageId":				return "Active esta expansión para utilizar las cartas de Glifo para desatar poderosos encantamientos y abrir puertas al instante. Coloque la puerta en la quinta posición para desbloquearla. Pero no te confíes demasiado, porque deberás abrir 4 puertas más que antes para escapar del laberinto.\n\nLa expansión incluye:\n- 8 cartas de Glifo\n- 4 cartas de puerta";

				case "ExpansionUnlockButtonId":				return "Desbloquear";
				// {0} is the price slot in the buy label. ExpansionBuyNoPriceButtonId further down
				// gives the same word without a slot, for text that carries no price.
				case "ExpansionBuyButtonId":				return "Comprar por {0}";
				case "ExpansionActivateButtonId":			return "Activar";
				case "ExpansionDeactivateButtonId":			return "Desactivar";

				case "RestorePurchasesButtonId":			return "Restaurar compras";

				// A lower-case unit word with no number slot of its own.
				case "PointsWordId":						return "puntos";

				// Time label and its unit word for the results screen. Like the other results
				// keys, they have no Id suffix.
				case "ResultsTime": 						return "Tiempo";
				case "ResultsTimeSec": 						return "segundos";

				case "IncentiviseCrossroadsPopupTitleId":	return "Encrucijadas y callejones sin salida";
				// The \n splits the congratulation from the question into two lines inside one
				// literal.
				case "IncentiviseCrossroadsPopupMessageId":	return "Enhorabuena, onironauta, ¡ya dominas Onirim!\n¿Te gustaría saber más sobre la expansión Encrucijadas y callejones sin salida?";

				//COMPLEMENTOS
				case "CrossroadsRulesId":					return "Encrucijadas y callejones sin salida";

				case "CrossroadsMainTopic1TitleId":			return "Elementos";
				// 6 crossroads are 3 suns, 2 moons and 1 key; adding 10 dead ends gives the 16
				// extra cards named in the unlock message.
				case "CrossroadsMainTopic1DescriptionId":	return "La expansión Encrucijadas y callejones sin salida incluye 16 cartas adicionales:\n\n— 6 cartas de <b>encrucijada</b> (3 soles, 2 lunas y 1 llave)\n— 10 cartas de <b>callejón sin salida</b>";

				case "CrossroadsMainTopic2TitleId":			return "Cartas de encrucijada";
				// A crossroads card counts as every colour, so it can fill any position of a
				// three-card run. The other two cards decide the door's colour. The crossroads key
				// opens a drawn door of any colour.
				case "CrossroadsMainTopic2DescriptionId":	return "Las <b>cartas de encrucijada</b> son cartas de lugar que tienen los cuatro colores al mismo tiempo.\n\nSe les aplican las mismas reglas que al resto de las cartas de lugar.\n\nPuedes jugar una encrucijada en primer, segundo o tercer lugar en una serie de 3 cartas del mismo color para sacar una carta de puerta del mazo. El color de las otras dos cartas determinará el color de la puerta que abras.\n\nSi robas una carta de puerta, podrás abrirla descartando la carta de encrucijada con el símbolo de la llave independientemente del color de la carta de puerta.";

				case "CrossroadsMainTopic3TitleId":			return "Cartas de callejón sin salida";
				// Dead ends can never be played, nor discarded one at a time. They leave the hand
				// only through a whole-hand discard, and they go to Limbo like dream cards when a
				// nightmare's top-five option is used.
				case "CrossroadsMainTopic3DescriptionId":	return "Las cartas de callejón sin salida son cartas de lugar con características distintivas:\n\n— Nunca se pueden jugar en la mesa.\n\n— Nunca se pueden descartar una a una: si robas una carta de callejón sin salida, deberás conservarla hasta el final de la partida a menos que descartes toda la mano de golpe resolviendo una pesadilla o mediante una huida (ver la siguiente sección).\n\n— Si decides descartar las 5 primeras cartas del mazo al robar una carta de pesadilla, los callejones sin salida se considerarán cartas de sueño, es decir, que no se descartarán, sino que irán al limbo.";

				case "CrossroadsMainTopic4TitleId":			return "Mecánica del juego";
				// Escape adds a third choice to phase 1: discard the whole hand and draw 5. It is
				// the only voluntary way to shed dead ends.
				case "CrossroadsMainTopic4DescriptionId":	return "Funciona igual que el juego básico, pero con una excepción:\n\nEn la fase 1 ahora habrá una opción más: la <b>huida</b>.\n\n<b>Huida:</b> Descarta tu mano y roba 5 cartas.\n\nNota: Esta es la única forma de deshacerte por iniciativa propia de los callejones sin salida que tengas. Estas cartas irán a la pila de descartes.";

				case "CrossroadsMainTopic5TitleId":			return "Variante: Intersecciones";
				// The harder variant limits crossroads to the second position of a run; discarding
				// them is still allowed.
				case "CrossroadsMainTopic5DescriptionId":	return "Si quieres que el juego sea más complicado, puedes usar esta norma: las encrucijadas solo se pueden jugar como segunda carta de una serie. Por supuesto, seguirás pudiendo descartarlas.";

				case "OniverseRulesId":					return "La puerta al Oniverso";

				case "OniverseMainTopic1TitleId":			return "Elementos";
				// 16 inhabitants plus 1 door give the 17 extra cards stated here.
				case "OniverseMainTopic1DescriptionId":		return "La expansión La puerta al Oniverso incluye 17\u00A0cartas adicionales:\n\n—\u00A016\u00A0cartas de <b>habitantes del Oniverso</b>.\n—\u00A01\u00A0carta de <b>puerta al Oniverso</b>.";

				case "OniverseMainTopic2TitleId":			return "Requisito de victoria adicional";
				// The win needs the 8 base doors plus this door, 9 in total. The door counts as
				// any of the four colours, so any run or any key can claim it.
				case "OniverseMainTopic2DescriptionId":		return "Para poder ganar la partida, además de las 8\u00A0cartas de puerta del juego básico, deberás tener la carta de puerta al Oniverso sobre la mesa. Se considera que la carta de puerta al Oniverso es de cualquiera de los cuatro colores, cualquier serie de tres cartas del mismo color (cualquier color) en la fila del laberinto te permite buscarla, y podrás descartar cualquier llave para conseguirla cuando la saques.";

				case "OniverseMainTopic3TitleId":			return "Mecánica del juego";
				// Inhabitants are dream cards with one exception: when one is drawn, the player
				// decides at once whether to summon it.
				case "OniverseMainTopic3DescriptionId":		return "La misma del juego básico. Las cartas de habitante son cartas de sueño. Todas las reglas que se aplican a las cartas de sueño se aplican a las cartas de habitante, excepto esta: cuando sacas una carta de habitante (en la fase\u00A02), tendrás que decidir de inmediato si quieres convocar a ese habitante.";

				//Oniverse subtopics
				case "OniverseSubTopic1TitleId":			return "Habitantes en el mazo ";
				// Each game adds 8 of the 16 inhabitant cards at random, per this text.
				case "OniverseSubTopic1DescriptionId":		return "De las 16 cartas de habitante, 8 se eligen al azar y se añaden al mazo al inicio de cada partida. ";

				case "OniverseMainTopic4TitleId":			return "Convocar a un habitante";
				// Summoning costs one card discarded from the hand, and there is no limit on how
				// many summoned inhabitants may be kept. If the player declines, or cannot pay,
				// the inhabitant card is discarded without effect.
				case "OniverseMainTopic4DescriptionId":		return "Elige una carta de tu mano y descártala para colocar la carta de habitante delante de ti. Podrás usar su habilidad especial durante la partida. No hay límite para el número de cartas de habitante que puedes tener delante de ti.\n\nSi no quieres (o no puedes) descartar una carta para convocar una carta de habitante, esta se descarta sin efecto.";

				case "OniverseMainTopic5TitleId":			return "Nota";
				// Notes that a dead end from the crossroads expansion cannot pay the discard cost
				// of summoning.
				case "OniverseMainTopic5DescriptionId":		return "—\u00A0Si descartas una carta para conseguir una carta de habitante, te quedarás con 3\u00A0cartas (o menos) en la mano; como siempre, cuando completes tu mano, debes sacar las cartas de una en una.\n\n—\u00A0Si juegas con la expansión Encrucijadas y callejones sin salida, no puedes descartar un callejón sin salida para convocar una carta de habitante.";

				// Oniverse denizens
				case "OniverseMainTopic6TitleId":			return "El arquitecto";
				// Topics 6 to 13 each describe one inhabitant. The same abilities appear again,
				// shorter and without the closing sentence about discarding the card, under the
				// Denizen keys near the end. A rule change needs both entries edited.
				case "OniverseMainTopic6DescriptionId":		return "Puedes jugar una carta con el mismo símbolo que la última carta que has jugado en la fila del laberinto. Después descartas al arquitecto.";

				case "OniverseMainTopic7TitleId":			return "El ciclobot";
				case "OniverseMainTopic7DescriptionId":		return "Intercambia una carta de lugar de tu mano por una carta de lugar de la pila de descartes. Después descartas al ciclobot.";

				case "OniverseMainTopic8TitleId":			return "Las ardillas espías";
				// Rearranges the top 5 cards and puts them back on top, unlike the harpoon
				// hunter's next entry, which sends the survivors to the bottom.
				case "OniverseMainTopic8DescriptionId":		return "Mira las 5\u00A0primeras cartas del mazo y vuelve a colocarlas al principio del mazo en el orden que desees. Después descartas a las ardillas espías.";

				case "OniverseMainTopic9TitleId":			return "El arponero";
				// Reveals 5 cards, discards every nightmare among them and returns the rest to the
				// bottom. Example: with 2 nightmares among the 5, 3 cards go back.
				case "OniverseMainTopic9DescriptionId":		return "Descarta al arponero y descubre las 5\u00A0primeras cartas del mazo. Descarta todas las cartas de pesadilla que haya y devuelve las cartas restantes al final del mazo en el orden que desees.";

				case "OniverseMainTopic10TitleId":			return "El pájaro martillo";
				// Discards the last card played plus every card of the same colour played
				// immediately before it, so a row ending red, red, red discards all three.
				case "OniverseMainTopic10DescriptionId":	return "Descarta la última carta jugada en la fila del laberinto junto con todas las cartas del mismo color jugadas inmediatamente delante de ella. Después descartas al pájaro martillo.";

				case "OniverseMainTopic11TitleId":			return "El caos cromático";
				case "OniverseMainTopic11DescriptionId":	return "Puedes elegir abrir una puerta con una serie de tres cartas de lugar o con una llave de color diferente al de la puerta. Después descartas el caos cromático.";

				case "OniverseMainTopic12TitleId":			return "El espejo";
				// Moves a freshly drawn nightmare to Limbo without resolving it. The achievement
				// for doing this with fewer than 5 cards left refers back to this card.
				case "OniverseMainTopic12DescriptionId":	return "Coloca una carta de pesadilla que acabas de sacar en el limbo sin tener que deshacerte de ella. Después descartas el espejo.";

				case "OniverseMainTopic13TitleId":			return "El tesorero arrepentido";
				// A card kept under this inhabitant is outside the hand, so nightmares, dark
				// premonitions and escapes do not affect it. Playing or discarding it stands in
				// for the turn's card and discards the keeper.
				case "OniverseMainTopic13DescriptionId":	return "Coloca una carta de tu mano debajo del tesorero arrepentido y después completa tu mano como si hubieses jugado o descartado la carta.\n\nA partir de este momento, esta carta no se considera parte de tu mano (no se ve afectada por pesadillas, por premoniciones oscuras ni por huidas), pero puedes jugarla o descartarla en cualquier momento en lugar de jugar o descartar una carta de tu mano. Cuando lo hagas, el tesorero arrepentido se descartará.";


				case "ButtonScoringId":						return "El clásico y Ataque de puntuación";
				// Scoring is only written out here; this method computes nothing. Worked from the
				// stated rules: the 600-point time bonus, falling 0.5 points per second, reaches
				// zero after 1200 seconds. With 19 of 76 cards left, the card bonus is 19 / 76 ×
				// 7600 = 1900 points.
				case "ContentBaseGameId":					return "Onirim dispone de dos modos: el clásico y Ataque de puntuación.\n\nClásico\nEste es el modo original de juego, en el que debes salir del laberinto a tu ritmo siguiendo las reglas normales.\n\nAtaque de puntuación\nEn este modo deberás emplear estrategias y realizar combinaciones para conseguir la puntuación más alta posible mientras tratas de salir del laberinto. ¡Juega con astucia para hacerte hueco en lo más alto de los marcadores!\n\nPuntuación\nSeries de 3\u00A0cartas:\n10\u00A0puntos por cada sol\n20\u00A0puntos por cada luna\n50\u00A0puntos por cada llave\n\nSeries posteriores (sin otras cartas en medio):\nIncrementos de 100\u00A0puntos\nSeries posteriores del mismo color:\nIncrementos de 100\u00A0puntos\n\n100\u00A0puntos por cada puerta abierta con una llave\n200\u00A0puntos por pesadilla descartada mediante una profecía\n\nFin de partida: Conseguirás puntos extras según el tiempo y las cartas restantes.\nEl bonus de tiempo inicial es de 600\u00A0puntos, pero disminuye 0,5\u00A0puntos por segundo hasta llegar a cero.\nEl bonus de cartas se calcula así: (cartas restantes) / (cartas en el mazo al principio de la partida) x 7600.";
				case "ButtonExpansionsId":					return "Puntos ganados";
				// Glyph scoring additions: 70 points per glyph in a three-card run and 200 per
				// door opened by an incantation, stated as text only.
				case "ContentGlyphId":						return "En el modo Ataque de puntuación puedes ganar más puntos con las siguientes acciones.\n\nSeries de 3 cartas:\n70 puntos por cada glifo\n\nPuntos por acciones específicas:\n200 puntos por cada puerta abierta mediante un encantamiento ";
				// Crossroads scoring additions: 150 per door opened with the crossroads key, 200
				// per dead end discarded by a prophecy, and 30 extra per run using a crossroads in
				// the intersection variant.
				case "ContentCrossroadsId":					return "En el modo Ataque de puntuación puedes ganar más puntos con las siguientes acciones.\n\nPuntos por acciones específicas:\n150 puntos por cada puerta abierta con una llave de encrucijada\n200 puntos por cada callejón sin salida descartado mediante una profecía\n\nVariante de intersección\n\nSeries de 3 cartas:\n30 puntos adicionales si se ha usado una encrucijada ";

				// Four restore outcomes (success, failure, nothing found, billing not initialised)
				// share one title text under four separate title keys.
				case "RestorePurchasesSuccessTitleId":		return "Restaurar las compras";
				case "RestorePurchasesSuccessMessageId":	return "¡Las compras restauradas con éxito!";
				case "RestorePurchasesFailTitleId":			return "Restaurar las compras";
				case "RestorePurchasesFailMessageId":		return "No se pudo restaurar las compras.";
				case "RestorePurchasesNothingTitleId":		return "Restaurar las compras";
				case "RestorePurchasesNothingMessageId":	return "No se encontraron compras para restaurar.";
				case "RestorePurchasesInitTitleId":			return "Restaurar las compras";
				case "RestorePurchasesInitMessageId":		return "El sistema de facturación no se ha inicializado.";


				case "OniverseActivateTitleId":				return "La puerta al Oniverso";
				// Adds 8 inhabitant types per game and one extra door counted as every colour,
				// raising the door target by one.
				case "OniverseUnlockMessageId":				return "Esta expansión añade 8\u00A0nuevos tipos de carta a tu mazo, además de una puerta adicional. Convoca hasta a 8\u00A0habitantes para acumular más poder y usar sus habilidades especiales. Tendrás que abrir una puerta más, que se llama la puerta al Oniverso y que se considera de cualquiera de los 4\u00A0colores.\n\nLa expansión incluye:\n—\u00A016\u00A0cartas de habitantes del Oniverso.\n—\u00A01\u00A0carta de puerta al Oniverso.";
				case "OniverseActivateMessageId":			return "Activa esta expansión para añadir 8\u00A0nuevas cartas de habitante y una puerta adicional. Cada habitante tiene una habilidad especial que puedes usar para tener más opciones. Lee bien las reglas para asegurarte de que conoces sus habilidades. Tendrás que abrir una puerta más que se llama la puerta al Oniverso y que es multicolor.";

				case "ExpansionBuyNoPriceButtonId":			return "Comprar";

				case "ResolutionLabelId":					return "Resolución";
				case "ResolutionTitleId":					return "Resolución cambiada";
				// {0} is the countdown in seconds before the previous resolution comes back. The
				// no-break space keeps the number with its unit, s.
				case "ResolutionMessageId":					return "¿Quieres mantener esta resolución? La resolución anterior se restaurará dentro de {0}\u00A0s.";
				case "ResolutionConfirmId":					return "Confirmar";
				case "ResolutionRestoreId":					return "Restaurar";

				case "ResolutionFullscreenLabelId":			return "Pantalla completa";

				case "AchievementsButtonId":				return "LOGROS";
				// Two composite-format slots, {0} and {1}, around a slash. A String.Format call on
				// this text needs two arguments, and the points entry below uses the same pair.
				case "AchievementsTotalUnlockedId":			return "Desbloqueados:\u00A0{0}/{1}";
				case "AchievementsPointsUnlockedId":		return "Puntos:\u00A0{0}/{1}";

				// This is a link id
				case "SocialLinkFacebookId":				return "https://www.facebook.com/rentabex/";
				// This is a link id
				case "SocialLinkTwitterId":					return "https://twitter.com/rentabex/";
				// This is a link id
				case "SocialLinkInstagramId":				return "https://www.instagram.com/rentabex/";
				// This is a link id
				case "SocialLinkYoutubeId":					return "https://www.youtube.com/rentabex/";

				// The \n splits the congratulation from the question in one literal, as in the
				// crossroads prompt above.
				case "IncentiviseOniversePopupTitleId":		return "La puerta al Oniverso";
				case "IncentiviseOniversePopupMessageId":	return "Enhorabuena, onironauta, ¡ya dominas Onirim!\n¿Te gustaría saber más sobre la expansión La puerta al Oniverso?";

				//PLATAFORMAS
				case "AchievementsGooglePlayId":					return "Mostrar en Google Play Juegos";
				// Button labels for showing achievements on each store platform. The platform
				// names are kept in their usual form.
				case "AchievementsItunesPlayId":					return "Mostrar en Game Center";
				case "AchievementsSteamId":							return "Mostrar en Steam";

				//LOGROS:
				case "AchTitleTutorial": 							return "¡A soñar!";
				// Achievement titles and descriptions come in Title/Desc pairs sharing a suffix.
				// The description states the condition as text; nothing here checks it.
				case "AchDescTutorial":								return "Completa el tutorial.";

				case "AchievTitle1Id":								return "Despertar";
				case "AchievDesc1Id":								return "Gana tu primera partida.";

				case "AchTitleWinGamesLvl1":						return "Aprendiz de sueños";
				// Win thresholds rise across three levels: 10, 35 and 80 games won.
				case "AchDescWinGamesLvl1":							return "Gana 10\u00A0partidas.";

				case "AchTitleWinGamesLvl2":						return "Especialista en sueños";
				case "AchDescWinGamesLvl2":							return "Gana 35\u00A0partidas.";

				case "AchTitleWinGamesLvl3":						return "Adalid de los sueños";
				case "AchDescWinGamesLvl3":							return "Gana 80\u00A0partidas.";

				case "AchTitleLose":								return "Premio de consolación";
				case "AchDescLose":									return "Pierde 100\u00A0partidas.";

				case "AchTitleHighscore":							return "Sueño recurrente";
				case "AchDescHighscore":							return "Supera tu mejor puntuación anterior.";

				case "AchTitleScoreLvl1":							return "Guía de los sueños";
				// Score thresholds rise 6000, 7000 and 8000 across three levels, each for a
				// score-attack win.
				case "AchDescScoreLvl1":							return "Gana una partida acumulando 6000\u00A0puntos o más en el modo Ataque de puntuación. ";

				case "AchTitleScoreLvl2":							return "Celebridad de los sueños";
				case "AchDescScoreLvl2":							return "Gana una partida acumulando 7000\u00A0puntos o más en el modo Ataque de puntuación. ";

				case "AchTitleScoreLvl3":							return "Monarca de los sueños";
				case "AchDescScoreLvl3":							return "Gana una partida acumulando 8000\u00A0puntos o más en el modo Ataque de puntuación. ";

				case "AchTitleCombo":								return "Ciclo de sueños";
				case "AchDescCombo":								return "Encadena 3\u00A0secuencias de cartas seguidas.";

				case "AchTitleColorCombo":							return "Sueños coloridos";
				case "AchDescColorCombo":							return "Encadena 2\u00A0secuencias de cartas del mismo color seguidas.";

				case "AchTitleNightmareWays":						return "He visto de todo";
				case "AchDescNightmareWays":						return "Gana una partida habiéndote deshecho de pesadillas de todas las formas posibles.";

				case "AchTitleTriggerNightmares":					return "Sueño paradójico";
				case "AchDescTriggerNightmares":					return "Gana una partida con 10\u00A0o más pesadillas desatadas.";

				case "AchTitleAllRedDoors":							return "Noche en rojo";
				// The four colour achievements follow one pattern: win after opening both doors of
				// one colour before any other.
				case "AchDescAllRedDoors":							return "Gana una partida abriendo las puertas rojas antes que las otras.";

				case "AchTitleAllGreenDoors":						return "Noche en verde";
				case "AchDescAllGreenDoors":						return "Gana una partida abriendo las puertas verdes antes que las otras.";

				case "AchTitleAllBlueDoors":						return "Noche en azul";
				case "AchDescAllBlueDoors":							return "Gana una partida abriendo las puertas azules antes que las otras.";

				case "AchTitleAllBrownDoors":						return "Como un libro abierto";
				case "AchDescAllBrownDoors":						return "Gana una partida abriendo las puertas marrones antes que las otras.";

				case "AchTitleAllColorsFirst":						return "Al final del arcoíris";
				case "AchDescAllColorsFirst":						return "Gana una partida habiendo abierto primero una puerta de cada color.";

				case "AchTitleSpareCards":							return "Siestecilla";
				// 15 or more cards must remain in the deck at the win, a numeric condition stated
				// only in text.
				case "AchDescSpareCards":							return "Gana una partida con 15 o más cartas en el mazo.";

				case "AchTitleResolveOnlyDoors":					return "Centinela";
				case "AchDescResolveOnlyDoors":						return "Gana una partida usando solo puertas para deshacerte de pesadillas.";

				case "AchTitleSequencesOnly":						return "Carrera de sueños";
				case "AchDescSequencesOnly":						return "Abre todas las puertas usando solo secuencias de cartas.";

				case "AchTitleKeysOnly":							return "Abrecerraduras";
				case "AchDescKeysOnly":								return "Abre todas las puertas usando solo llaves.";

				case "AchTitleFewNightmares":						return "Dulces sueños";
				// Two nightmare limits: at most 5 triggered for this one, none for the next.
				case "AchDescFewNightmares":						return "Gana una partida sin desatar más de 5\u00A0pesadillas.";

				case "AchTitleNoNightmares":						return "Noche de ensueño";
				case "AchDescNoNightmares":							return "Gana una partida sin desatar pesadillas.";

				case "AchTitleFullCombo":							return "Diseño impecable";
				case "AchDescFullCombo":							return "Gana una partida sin tener cartas sin combinar en el laberinto.";

				case "AchTitleFewCardsFed":							return "Control del miedo";
				// Fed-card thresholds: no more than 12 here, more than 36 for the next
				// achievement.
				case "AchDescFewCardsFed":							return "Gana una partida sin alimentar a las pesadillas con más de 12\u00A0cartas.";

				case "AchTitleFeedManyCards":						return "Alimenta pesadillas";
				case "AchDescFeedManyCards":						return "Gana una partida alimentando a las pesadillas con más de 36\u00A0cartas.";

				case "AchTitleNoDiscards":							return "Aceptación";
				case "AchDescNoDiscards":							return "Gana una partida sin descartar cartas de forma manual";

				case "AchTitleIncantation":							return "Aprendiz de encantamientos";
				case "AchDescIncantation":							return "Abre una puerta mediante un encantamiento.";

				case "AchTitleFarmPropheciesIncantations":			return "Oniromante";
				// Prophecies and incantations count together toward the 100.
				case "AchDescFarmPropheciesIncantations":			return "Lanza 100\u00A0profecías y encantamientos.";

				case "AchTitleNoGlyphs":							return "Guardaglifos";
				case "AchDescNoGlyphs":								return "Gana una partida de Los glifos sin lanzar encantamientos.";

				case "AchTitlePlayAllGlyphs":						return "Muralista";
				case "AchDescPlayAllGlyphs":						return "Gana una partida habiendo colocado todos los glifos del mazo en el laberinto.";

				case "AchTitleNoSunOrMoon":							return "Extraño lugar";
				case "AchDescNoSunOrMoon":							return "Combina 3\u00A0cartas sin usar cartas de sol ni de luna.";

				case "AchTitleWinIntersection":						return "Cruce de cables";
				case "AchDescWinIntersection":						return "Gana una partida de Encrucijadas y callejones sin salida con la variante de intersecciones activada.";

				case "AchTitleCrossroadKey":						return "Llave maestra";
				case "AchDescCrossroadKey":							return "Desbloquea una puerta con la llave de encrucijada.";

				case "AchTitleDiscardNightmaresAndDeadEnds":		return "La apasionadora del progreso";
				case "AchDescDiscardNightmaresAndDeadEnds":			return "Gana una partida de Encrucijadas y callejones sin salida habiéndote deshecho de todos los callejones sin salida y todas las pesadillas del mazo.";

				case "AchTitleNoEscape":							return "Sin huidas";
				case "AchDescNoEscape":								return "Gana una partida de Encrucijadas y callejones sin salida sin usar huidas.";

				case "AchTitleEscape5DeadEnds":						return "Gran evasión";
				// Five dead ends at once is a whole five-card hand of them cleared by one escape.
				case "AchDescEscape5DeadEnds":						return "Usa la huida para librarte de 5\u00A0callejones sin salida a la vez.";

				case "AchTitleSequenceOfCrossroads":				return "Posibilidades infinitas";
				case "AchDescSequenceOfCrossroads":					return "Abre una puerta usando 3\u00A0cartas de encrucijada.";

				case "AchTitleAllDeadEndsEscaped":					return "Persiguesueños";
				case "AchDescAllDeadEndsEscaped":					return "Descarta todos los callejones sin salida del mazo mediante huidas y gana la partida.";

				case "AchTitleDeadEndsToNightmare":					return "De un tiro";
				case "AchDescDeadEndsToNightmare":					return "Alimenta pesadillas con 4\u00A0callejones sin salida.";

				case "AchTitleNextNightmare":						return "Sin temor";
				case "AchDescNextNightmare":						return "Gana una partida habiendo puesto una pesadilla como la primera carta del mazo mediante una profecía o mediante las ardillas espías.";

				case "AchTitleChromaticOnDrawn":					return "Aberración cromática";
				case "AchDescChromaticOnDrawn":						return "Usa la habilidad especial del caos cromático para abrir la puerta que acabas de sacar con una llave.";

				case "AchTitleAllDenizens":							return "Equipo de los sueños";
				case "AchDescAllDenizens":							return "Convoca a cada tipo de habitante y usa su habilidad especial al menos una vez.";

				case "AchTitleMaxDenizens":							return "Leva";
				// 8 summoned inhabitants matches the 8 drawn into each game's deck.
				case "AchDescMaxDenizens":							return "Gana la partida habiendo convocado a 8\u00A0habitantes.";

				case "AchTitleRecycleLast":							return "Espécimen superviviente";
				case "AchDescRecycleLast":							return "Tras descartar todas las cartas de un mismo tipo, usa la habilidad especial del ciclobot para recuperar una de ellas.";

				case "AchTitleKeepKey":								return "Guardallaves";
				case "AchDescKeepKey":								return "Abre una puerta con una llave guardada por el tesorero.";

				case "AchTitleHammerCards":							return "A martillazos";
				case "AchDescHammerCards":							return "Descarta al menos 5\u00A0cartas seguidas con el pájaro martillo.";

				case "AchTitleTreasureUsedAfterTime":				return "Inversión a largo plazo";
				// Requires at least 20 turns between storing the card and playing it.
				case "AchDescTreasureUsedAfterTime":				return "Juega la carta del tesorero tras haberla guardado después al menos 20\u00A0turnos.";

				case "AchTitleNoRallies":							return "Anacoreta";
				case "AchDescNoRallies":							return "Gana una partida de puerta al Oniverso sin convocar a habitantes.";

				case "AchTitleLastNightmareHarpooned":				return "Moby Dick";
				case "AchDescLastNightmareHarpooned":				return "Descarta la última pesadilla del mazo con el arponero.";

				case "AchTitleNightmaresHarpooned":					return "Caza mayor";
				// At least 3 nightmares discarded by one harpoon hunter.
				case "AchDescNightmaresHarpooned":					return "Descarta al menos 3\u00A0pesadillas con un solo arponero.";

				case "AchTitleThreeSame":							return "Premio gordo";
				case "AchDescThreeSame":							return "Abre una puerta con una secuencia de 3\u00A0cartas del mismo símbolo usando la habilidad especial del arquitecto.";

				case "AchTitleTwoTreasuresUsed":					return "Saturando el mercado";
				case "AchDescTwoTreasuresUsed":						return "Juega dos cartas de dos tesoreros seguidas.";

				case "AchTitleRecycleCrossroadKey":					return "Artefacto antiguo";
				case "AchDescRecycleCrossroadKey":					return "Usa la habilidad especial del ciclobot para recuperar la llave de encrucijada tras haberla descartado.";

				case "AchTitleCrossroadKeyDoor":					return "Caleidoscopio";
				case "AchDescCrossroadKeyDoor":						return "Abre la puerta al Oniverso con la llave de encrucijada.";

				case "AchTitleIncantationOniverse":					return "Pasaje al Oniverso";
				case "AchDescIncantationOniverse":					return "Abre la puerta al Oniverso mediante un encantamiento.";

				case "AchTitleFewCardsLeftMirror":					return "Espejo rojo";
				case "AchDescFewCardsLeftMirror":					return "Usa la habilidad especial del espejo para detener una pesadilla cuando haya menos de 5\u00A0cartas en el mazo.";

				case "AchTitleAllDoorsGlyphs":						return "Especialista en encantamientos";
				// 8 doors opened by incantations in one game.
				case "AchDescAllDoorsGlyphs":						return "Abre 8\u00A0puertas mediante encantamientos en la misma partida.";

				case "AchTitleKeySequenceGlyph":					return "Versatilidad";
				// Three doors of one colour, opened once each by a key, a run and an incantation.
				case "AchDescKeySequenceGlyph":						return "Abre 3\u00A0puertas del mismo color, cada una mediante una llave, una secuencia de cartas y un encantamiento.";

				case "AchTitleMirrorSameNightmare":					return "Sala de espejos";
				case "AchDescMirrorSameNightmare":					return "Deshazte de la misma pesadilla con 2\u00A0espejos.";

				case "AchTitleSquirrelsNightmareReorder":			return "Salida de emergencia";
				case "AchDescSquirrelsNightmareReorder":			return "Evita una pesadilla inminente usando la habilidad especial de las ardillas espías para poner las cartas Puerta y de Lugar encima de ella y volver a barajar el mazo.";

				case "AchTitleSameFirstLastCard":					return "Epanadiplosis";
				case "AchDescSameFirstLastCard":					return "Gana una partida colocando una carta idéntica a la primera carta del laberinto.";

				// Labels for the linked Steam account: the identifier caption and the unlink
				// action.
				case "BoundSteamAccountLabel":						return "Id. de Steam";
				case "UnlinkSteamAccount":							return "Desvincular Steam";
				// DENIZEN INFO
				case "DenizenArchitectName":						return "El arquitecto";
				// Short ability texts for the eight inhabitants, paired by name. Each drops the
				// closing sentence about discarding the card that the rulebook version has.
				case "DenizenArchitectShortInfo":					return "Juega una carta con el mismo símbolo que la última carta que has jugado en la fila del laberinto.";

				case "DenizenCyclobotName":							return "El ciclobot";
				case "DenizenCyclobotShortInfo":					return "Intercambia una carta de lugar de tu mano por una carta de lugar de la pila de descartes.";

				case "DenizenSquirrelSpiesName":					return "Las ardillas espías";
				// The suffixes of these ability keys differ from entry to entry, so a caller's key
				// must be copied character for character or the lookup falls through to returning
				// the key.
				case "DenizenSquirrelSpiesShirtInfo":				return "Mira las 5\u00A0primeras cartas del mazo y vuelve a colocarlas al principio del mazo en el orden que desees.";

				case "DenizenHarpoonHunterName":					return "El arponero";
				case "DenizenHarpoonHunterInfoShort":				return "Descubre las 5\u00A0primeras cartas del mazo. Descarta todas las cartas de pesadilla que haya y devuelve las cartas restantes al final del mazo en el orden que desees.";

				case "DenizenHammerbirdName":						return "El pájaro martillo";
				case "DenizenHammerbirdShortInfo":					return "Descarta la última carta jugada en la fila del laberinto junto con todas las cartas del mismo color jugadas inmediatamente delante de ella.";

				case "DenizenChromaticChaosName":					return "El caos cromático";
				case "DenizenChromaticChaosShortInfo":				return "Abre una puerta con una serie de tres cartas de lugar o con una llave de color diferente al de la puerta.";

				case "DenizenMirrorName":							return "El espejo";
				case "DenizenMirrorShortInfo":						return "Coloca una carta de pesadilla que acabas de sacar en el limbo sin tener que deshacerte de ella.";

				case "DenizenTreasureKeeperName":					return "El tesorero arrepentido";
				case "DenizenTreasureKeeperShortInfo":				return "Coloca una carta de tu mano debajo del tesorero arrepentido. Juégala o descártala en cualquier momento en lugar de jugar o descartar una carta de tu mano.";

				//KEY VALUE
				case "SteamUnlinkErrorTitleId":						return "Error";
				// A mixed group of settings, leaderboard and summary labels. The mode names here
				// are in sentence case, unlike the capitalised menu buttons with similar words.
				case "AnimationsSpeedId":							return "Velocidad de la animación";
				case "LeaderboardClassicId":						return "Partida clásica";
				case "LeaderboardScoreAttackId":					return "Ataque de puntuación";
				case "LeaderboardWeekly":							return "Semanal";
				case "LeaderboardAllTime":							return "General";
				case "LeaderboardGamesWonId":						return "Partidas ganadas";
				case "FPSLimiterId":								return "Limitar FPS";
				// Heading for the list of inhabitants seen in the deck. It ends with a colon as
				// part of the text.
				case "DenizensFromDeckTitleId":						return "Has visto estos habitantes en el mazo:";
			}

			// Fallback for any key with no case: the key itself is returned, so a missing
			// translation shows the raw key instead of failing. A null key also ends here and
			// comes back as null.
			return id;
		}
	}
}

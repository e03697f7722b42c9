/*
 * Builds a table of 113 mission text entries when the component starts, indexed by mission number.
 * Start first fills every slot with a localizeMissions object whose line1 and line2 are empty. It
 * then overwrites line1 for indices 0 through 33 and 101 through 112 with the string that
 * traducir, on the translate member of the GameGlobal instance, returns for an English
 * description. Slots 34 to 100 keep empty text, and line2 stays empty in every slot. Other code
 * reads the entries through the public mText field, so it sees this text only after Start has run.
 */
using UnityEngine;

[System.Serializable]
public class MissionsTexts : MonoBehaviour
{
	/// <summary>
	/// Holds one localizeMissions per mission index, stored as object, so each reader must cast an
	/// element back, as Start does with as.
	/// </summary>
	public UnityScript.Lang.Array mText;
	
	public virtual void Start()
	{
		mText = new UnityScript.Lang.Array();
		// The placeholders come first because each later write casts a slot with as; a slot
		// holding no localizeMissions would give null and the line1 write would throw. The 113
		// slots make indices 0 to 112 valid, and 112 is the highest one written below.
		for( int i = 0; i < 113; i++ )
		{
			localizeMissions text = new localizeMissions();
			
			// Both lines start empty so that unassigned missions, such as indices 34 to 100, hold
			// empty strings rather than null.
			text.line1 = string.Empty;
			text.line2 = string.Empty;
			
			mText.Add( text as object );
		}
		
		// textt is reused for every entry: each pair of lines fetches a slot by index and sets its
		// line1 in place. That changes the element stored in mText itself, because
		// localizeMissions must be a reference type for the as casts to compile.
		localizeMissions textt = null;
		
		// Indices 101 to 112 form a block of twelve missions mixing single-race distances, ice
		// cream counts and total distances. The embedded newline splits each description over two
		// lines.
		textt = (mText[101] as localizeMissions);
		// Every text goes through GameGlobal.GetInstance().translate.traducir, fetched again on
		// each line. The returned string, not the English source, is what gets stored.
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Run over 5000 meters\nin a single race");
		textt = (mText[102] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Collect 45 ice creams in\na race");
		textt = (mText[103] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Ride a total distance of\nover 50,000 meters");
		textt = (mText[104] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Ride over 6,000 meters\nin a single race");
		textt = (mText[105] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Collect 60 ice creams\nin a race");
		textt = (mText[106] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Ride a total distance of\nover 75,000 meters");
		textt = (mText[107] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Ride over 5,500 meters\nin a single race");
		textt = (mText[108] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Collect 55 ice creams\nin a race");
		textt = (mText[109] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Ride a total distance of\nover 90,000 meters");
		textt = (mText[110] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Ride over 6,500 meters\nin a single race");
		textt = (mText[111] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Collect 60 ice creams\nin a race");
		textt = (mText[112] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Ride a total distance of\nover 120,000 meters");
		// Indices 0 to 33 are assigned out of numeric order, grouped by kind of goal. The order
		// has no effect on the result because each write targets a fixed index.
		textt = (mText[2] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Collect 10 ice creams\nin a race");
		textt = (mText[7] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Collect 25 ice creams\nin a race");
		textt = (mText[14] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Collect 30 ice creams\nin a race");
		textt = (mText[25] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Collect 35 ice creams\nin a race");
		textt = (mText[27] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Collect 250 coins in a\nsingle race");
		textt = (mText[3] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Collect a total of \n30 ice creams");
		textt = (mText[8] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Collect a total of\n50 ice creams");
		textt = (mText[15] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Collect a total of\n75 ice creams");
		textt = (mText[21] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Collect a total of\n150 ice creams");
		textt = (mText[29] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Collect a total of\n350 ice creams");
		textt = (mText[1] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Collect 50 coins in a\nsingle race");
		textt = (mText[6] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Collect 100 coins in a\nsingle race");
		textt = (mText[13] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Collect 150 coins in a\nsingle race");
		textt = (mText[20] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Collect 200 coins in a\nsingle race");
		textt = (mText[27] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Collect 250 coins in a\nsingle race");
		textt = (mText[32] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Collect 300 coins in a\nsingle race");
		// Single-race distance goals rise with the index: for example, index 0 asks for 500 meters
		// and index 30 for 8,000.
		textt = (mText[0] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Ride 500 meters in a\nsingle race");
		textt = (mText[5] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Ride 1,500 meters in a\nsingle race");
		textt = (mText[12] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Ride 3,000 meters in a\nsingle race");
		textt = (mText[19] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Ride 5,000 meters in a\nsingle race");
		textt = (mText[30] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Ride 8,000 meters in a\nsingle race");
		textt = (mText[11] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Slide a total of 200 meters\nin a single race");
		textt = (mText[4] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Collect a total of 500 coins");
		textt = (mText[9] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Collect a total of 1,000 coins");
		textt = (mText[16] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Collect a total of 2,500 coins");
		textt = (mText[24] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Collect a total of 5,000 coins");
		textt = (mText[31] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Collect a total of 10,000 coins");
		// Indices 10, 17, 18, 22, 23, 26, 28 and 33 hold goals with extra conditions, such as
		// collecting no coins, not jumping, using a named bike or riding as a named character.
		textt = (mText[17] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Ride 900 meters without\ncollecting any coins");
		textt = (mText[18] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Ride 450 meters in a\nrace without jumping");
		textt = (mText[10] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Use the Rocket");
		textt = (mText[23] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Ride 5,000 meters\nwith RAPIDE bike");
		textt = (mText[22] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Ride as Alec and pick\nup 30 milkshakes");
		textt = (mText[26] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Ride over 4,000 meters\nas Eddie");
		textt = (mText[28] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Ride as Louise\nand collect 300 coins");
		textt = (mText[33] as localizeMissions);
		textt.line1 = GameGlobal.GetInstance().translate.traducir("Ride over 7,500 meters\nas Rufus");
	}
	
	public virtual void Main()
	{
	}
}

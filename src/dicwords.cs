/// <summary>
/// The word list, one slot a word, read from Resources/words.txt by pubvar.GenItems.
/// </summary>
public class dicwords{
   public int[] wid;        // the word's number in the list, from 1; 0 in an empty slot
   public int[] rank;       // 1 to NumRanks, as RanktestTitles
   public int[] askedIn;    // the section in which the word was last asked
   public string[] engword;
   public string[] chnword;
   public string[] fn;      // the recording under Resources/voices
   public string[] ranktitle;
   public string[] line;    // the line of words.txt
   public bool[] isPhrase;  // more than one English word

   public dicwords(int[] wid, int[] rank, int[] askedIn, string[] engword, string[] chnword, string[] fn, string[] ranktitle, string[] line, bool[] isPhrase){
      this.wid = wid;
      this.rank = rank;
      this.askedIn = askedIn;
      this.engword = engword;
      this.chnword = chnword;
      this.fn = fn;
      this.ranktitle = ranktitle;
      this.line = line;
      this.isPhrase = isPhrase;
   }
}

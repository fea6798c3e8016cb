/// <summary>
/// The items asked in the tests and the answers given, one slot an item (test t's items from
/// (t-1)*(mypicknum-1)+1), for FinalScoreCode and the review screens.
/// </summary>
public class pickeditems{
   public int[] tx;
   public int[] pwid;
   public bool[] rightwrong;
   public string[] youranswer;
   public int[] myopt1num;
   public string[] myopt1;
   public int[] myopt2num;
   public string[] myopt2;
   public int[] myopt3num;
   public string[] myopt3;
   public int[] myopt4num;
   public string[] myopt4;

   public pickeditems(int[] tx, int[] pwid, bool[] rightwrong, string[] youranswer, int[] myopt1num, string[] myopt1, int[] myopt2num, string[] myopt2, int[] myopt3num, string[] myopt3, int[] myopt4num, string[] myopt4){
      this.tx = tx;
      this.pwid = pwid;
      this.rightwrong = rightwrong;
      this.youranswer = youranswer;
      this.myopt1num = myopt1num;
      this.myopt1 = myopt1;
      this.myopt2num = myopt2num;
      this.myopt2 = myopt2;
      this.myopt3num = myopt3num;
      this.myopt3 = myopt3;
      this.myopt4num = myopt4num;
      this.myopt4 = myopt4;
   }
}

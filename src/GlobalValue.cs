/// <summary>
/// Values shared by all scenes: the SDK's switches that Service receives, and the stored records.
/// </summary>
public class GlobalValue
{
    public static int VideoAppear;
    public static int CommentAppear;
    public static int GetNoTest_BL;
    public static int GetShowAdsLevel;
    public static int UITypeAppear;
    public static int[] TheRecordNumber;
}

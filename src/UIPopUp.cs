//弹出框
public class UIPopUp
{
    /// <summary>
    /// Static, so it survives scene loads; each test resets it to false.
    /// </summary>
    public static bool isPop = false; //弹出框显示时菜单按钮不响应
}

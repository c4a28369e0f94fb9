//单点触摸按钮
public class MySingleTouchPointButton
{
    public static bool isDialogState = false; //对话框显示中
}

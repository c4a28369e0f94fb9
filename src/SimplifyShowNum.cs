using UnityEngine;

//用数字位显示文字
public class SimplifyShowNum : MonoBehaviour
{
    public enum NumberAlignment
    {
        Left
    }

    public string shown = ""; //所显示的数字位, for the host: the stand-in draws nothing

    //从左边第一位开始排列
    public void show(string text, int places, NumberAlignment alignment)
    {
        if (text.Length > places)
        {
            text = text.Substring(0, places);
        }
        shown = text.PadRight(places);
    }
}

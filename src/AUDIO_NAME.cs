//声音名称
public enum AUDIO_NAME
{
    /// <summary>
    /// Each value's number indexes AudioController.sources, so the order must match that array.
    /// </summary>
    Music_Menu,
    MotorEngine,
    MotorSplashWater
}

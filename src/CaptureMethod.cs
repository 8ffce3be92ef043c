/// <summary>
/// Six capture choices: AppCapture, ReadPixels or RenderToTex, each asynchronous or synchronous.
/// </summary>
public enum CaptureMethod
{
    AppCapture_Asynch = 0,
    AppCapture_Synch = 1,
    ReadPixels_Asynch = 2,
    ReadPixels_Synch = 3,
    RenderToTex_Asynch = 4,
    RenderToTex_Synch = 5
}

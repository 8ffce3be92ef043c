public enum SCREENRECORD_STATUS
{
    SCREENRECORD_STATE_NONE = 0,            // nothing to do, not working 
    SCREENRECORD_STATE_NORMAL,              // Normal operation
    SCREENRECORD_STATE_RECORD_NOT_SUPPORT,  // record function not supported 
    SCREENRECORD_STATE_DEVICE_NOT_SUPPORT,  // device not supported screen record
    SCREENRECORD_STATE_DEVICE_LOW_END,      // device low end, disable screen record
    
}


#region - Callback Function's delegate type -

public delegate void VoidDelegateIntArray( int[] a );
#endregion

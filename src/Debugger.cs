/*
 * Wraps Unity's console logging behind one static Enable switch, so every method here returns
 * without logging while it is false. Log tints the message with rich-text color tags chosen by
 * severity, while the error and format variants pass their text through uncolored.
 */
using UnityEngine;

public static class Debugger
{
	public static bool Enable = true;

	public static object AddColor( object msg, DebugType type = DebugType.Debug )
	{
		// Debug leaves msg as given, and Error and Fatal share red. When tags are added the result
		// becomes a string, and a null msg turns into empty tags.
		switch(type)
		{
		case DebugType.Debug:
			break;
		case DebugType.Info:
			msg = "<color=orange>"+msg+"</color>";
			break;
		case DebugType.Warn:
			msg = "<color=yellow>"+msg+"</color>";
			break;
		case DebugType.Error:
			msg = "<color=red>"+msg+"</color>";
			break;
		case DebugType.Fatal:
			msg = "<color=red>"+msg+"</color>";
			break;
		}
		return msg;
	}

	public static void Log( object msg, DebugType type = DebugType.Debug )
	{
		if( !Enable )
			return;

		UnityEngine.Debug.Log (  AddColor(msg, type) );	
	}

	public static void Log(object msg, Object context, DebugType type = DebugType.Debug)
	{
		if(!Enable)
			return;
		
		UnityEngine.Debug.Log(AddColor(msg, type), context);
	}

	public static void LogError(object msg)
	{
		if( !Enable )
			return;
		
		UnityEngine.Debug.LogError ( msg );
	}
	public static void LogError(object msg, Object context)
	{
        if (!Enable)
            return;

        UnityEngine.Debug.LogError(msg, context);
	}

	public static void LogErrorFormat(string format, params object[] args)
	{
		if (!Enable)
			return;
		
		UnityEngine.Debug.LogErrorFormat(format, args);
	}	
	public static void LogFormat(string format, params object[] args)
	{
		if(!Enable)
			return;

		UnityEngine.Debug.LogFormat(format, args);
	}
}

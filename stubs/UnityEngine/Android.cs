// Stand-in for the phone's Java side (AndroidJavaClass/AndroidJavaObject), answering the calls
// the game makes: GLES20's maximum texture size read into a java.nio.IntBuffer, and the current
// activity's package manager listing the installed apps (the game and Google's; no Facebook app).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AndroidJavaException : Exception
	{
		public AndroidJavaException(string message) : base(message) { }
	}

	public class AndroidJavaObject : IDisposable
	{
		const int GL_MAX_TEXTURE_SIZE = 0x0D33;
		/// <summary>
		/// The installed apps are always this fixed list, not the phone's own.
		/// </summary>
		static readonly string[] InstalledPackages = { "com.example.blockgame", "com.android.vending", "com.google.android.gms" };
		internal readonly string className;
		internal readonly int[] buffer;
		readonly List<AndroidJavaObject> items;
		readonly string packageName;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			if (className == "java.nio.IntBuffer" && args.Length == 1) buffer = new int[(int)args[0]];
			if (className == "java.util.List") items = new List<AndroidJavaObject>();
			if (className == "android.content.pm.PackageInfo" && args.Length == 1) packageName = args[0] as string;
		}

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			if (buffer != null && methodName == "get") return (ReturnType)(object)buffer[(int)args[0]];
			if (className == "android.app.Activity" && methodName == "getPackageManager")
				return (ReturnType)(object)new AndroidJavaObject("android.content.pm.PackageManager");
			if (className == "android.content.pm.PackageManager" && methodName == "getInstalledPackages")
			{
				AndroidJavaObject list = new AndroidJavaObject("java.util.List");
				foreach (string package in InstalledPackages) list.items.Add(new AndroidJavaObject("android.content.pm.PackageInfo", package));
				return (ReturnType)(object)list;
			}
			if (items != null && methodName == "size") return (ReturnType)(object)items.Count;
			if (items != null && methodName == "get")
			{
				int index = (int)args[0];
				if (index < 0 || index >= items.Count) throw new AndroidJavaException("java.lang.IndexOutOfBoundsException: Index: " + index + ", Size: " + items.Count);
				return (ReturnType)(object)items[index];
			}
			// Any method other than the few above throws here, where the real class calls that
			// Java method.
			throw Missing(methodName);
		}

		public FieldType Get<FieldType>(string fieldName)
		{
			if (packageName != null && fieldName == "packageName") return (FieldType)(object)packageName;
			throw Missing(fieldName);
		}

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
		{
			if (className == "java.nio.IntBuffer" && methodName == "allocate")
				return (ReturnType)(object)new AndroidJavaObject(className, args[0]);
			throw Missing(methodName);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			if (className == "android.opengl.GLES20" && methodName == "glGetIntegerv" && (int)args[0] == GL_MAX_TEXTURE_SIZE)
			{
				((AndroidJavaObject)args[1]).buffer[0] = SystemInfo.maxTextureSize;
				return;
			}
			throw Missing(methodName);
		}

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			if (className == "android.opengl.GLES20" && fieldName == "GL_MAX_TEXTURE_SIZE") return (FieldType)(object)GL_MAX_TEXTURE_SIZE;
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
				return (FieldType)(object)new AndroidJavaObject("android.app.Activity");
			throw Missing(fieldName);
		}

		AndroidJavaException Missing(string member)
		{
			return new AndroidJavaException("java.lang.NoSuchMethodError: " + className + "." + member);
		}

		/// <summary>
		/// This frees nothing, where the real Dispose releases the object's Java reference.
		/// </summary>
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

// Stand-in for the phone's Java side (AndroidJavaClass/AndroidJavaObject), answering the calls
// the game makes: GLES20's maximum texture size read into a java.nio.IntBuffer.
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
		internal readonly string className;
		internal readonly int[] buffer;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			if (className == "java.nio.IntBuffer" && args.Length == 1) buffer = new int[(int)args[0]];
		}

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			if (buffer != null && methodName == "get") return (ReturnType)(object)buffer[(int)args[0]];
			throw Missing(methodName);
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
			throw Missing(fieldName);
		}

		AndroidJavaException Missing(string member)
		{
			return new AndroidJavaException("java.lang.NoSuchMethodError: " + className + "." + member);
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

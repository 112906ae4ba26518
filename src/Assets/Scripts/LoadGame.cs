/*
 * Runs the startup screen: Awake picks a random localized tip, shows the logo for the current
 * language, and on devices whose GL max texture size is under 3000 drops to 30 fps with a
 * low-resolution world texture. Start then loads scene 1 in the background while stretching the
 * progress bar. Loads.LowEnd carries the low-end result to other scripts as shared static state.
 */
using UnityEngine;
using System.Collections;

public class LoadGame : MonoBehaviour {

    public GameObject CanLoadP;
    public GameObject CantLoadP;
    public GameObject InitObj;
    public UISprite BarFill;
    public string _Language;
    private AsyncOperation async;
    public UILabel RandomTip;
    public string[] TipsToChoseFrom;
    public GameObject Logo;
    public GameObject ChinaLogo;
    public GameObject TaiwanLogo;
    public bool DontLad;

    public Texture LowRes;
    public Material WorldMat;
    
    
    bool CanLoad = true;


    void LangCheck()
    {
        // Runs only while the stored FirstLanguage is 0; writing 1 afterwards keeps later calls
        // from forcing Traditional Chinese (zh-TW) again.
        if (Prime31.P31Prefs.getInt("FirstLanguage") == 0)
        {
            TaiwanLogo.SetActive(true);
            I2.Loc.LocalizationManager.CurrentLanguageCode = "zh-TW";
            Prime31.P31Prefs.setString("CurrentLanguage", "Taiwan (Taiwan)");
            Prime31.P31Prefs.setInt("FirstLanguage", 1);
        }
    }

    

	// Use this for initialization
	void Awake () {
		
		Application.targetFrameRate = 60;

        // Random.Range with ints excludes the upper bound, so the index stays inside the array,
        // which must not be empty.
        string Tip = TipsToChoseFrom[Random.Range(0, TipsToChoseFrom.Length)];
        Prime31.P31Prefs.setString("CurrentLanguage", I2.Loc.LocalizationManager.CurrentLanguage);
        RandomTip.GetComponent<I2.Loc.Localize>().SetTerm(Tip,null);


        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        if (I2.Loc.LocalizationManager.CurrentLanguage.Equals("Chinese (Chinese)")){

            ChinaLogo.SetActive(true);
            Logo.SetActive(false);
        }
        else if (I2.Loc.LocalizationManager.CurrentLanguage.Equals("Taiwan (Taiwan)"))
        {
            TaiwanLogo.SetActive(true);
            Logo.SetActive(false);
        }
        else
        {
            TaiwanLogo.SetActive(false);
            ChinaLogo.SetActive(false);
            Logo.SetActive(true);
        }

        int MaxSize = GetMaxTextureSize();

        // For example, a device reporting 2048 is treated as low end and runs at 30 fps, while
        // 4096 keeps 60; unloading afterwards lets Unity release the previous world texture if
        // nothing else references it.
        if (MaxSize < 3000)
        {
            Loads.LowEnd = true;
            Application.targetFrameRate = 30;

            WorldMat.mainTexture = LowRes;
            Resources.UnloadUnusedAssets();
        }
       
    }

    /// <summary>
    /// Android only: asks OpenGL ES through JNI by passing a one-slot java.nio.IntBuffer to
    /// glGetIntegerv and reading slot 0.
    /// </summary>
    public static int GetMaxTextureSize()
    {
        using (AndroidJavaClass glesJavaClass = new AndroidJavaClass("android.opengl.GLES20")) // android.opengl.GLES20 package for GLES2.0 devices
        {
            using (AndroidJavaClass intBufferJavaClass = new AndroidJavaClass("java.nio.IntBuffer"))
            {
                AndroidJavaObject intBuffer = intBufferJavaClass.CallStatic<AndroidJavaObject>("allocate", 1); //instantiate a new IntBuffer object with capacity 1.
                int GL_MAX_TEXTURE_SIZE = glesJavaClass.GetStatic<int>("GL_MAX_TEXTURE_SIZE");
                glesJavaClass.CallStatic("glGetIntegerv", GL_MAX_TEXTURE_SIZE, intBuffer);

                int MaxTextureSize = intBuffer.Call<int>("get", 0);
                intBuffer.Dispose();
                return MaxTextureSize;
            }
        }
    }
   
    IEnumerator Start()
    {
       

        CanLoad = true;
        CanLoadP.SetActive(true);
        if (CanLoad)
        {
            async = Application.LoadLevelAsync(1);
            while (!async.isDone)
            {
                // The bar width grows linearly with progress, e.g. 0.5 gives 1375 and full
                // progress 2750.
                BarFill.width = (int) (2750f*async.progress);
                yield return 0;
            }
            yield return async;
        }
        else
        {
            CanLoadP.SetActive(false);
            CantLoadP.SetActive(true);
        }
    }
    
    void CloseNoGo()
    {
        Application.Quit();
    }

}

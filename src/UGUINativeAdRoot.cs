/*
 * Creates a native-ad canvas from a prefab on first use and hands out the child UI for a requested
 * ad type. GetNativeUI and Create both instantiate the prefab when no instance exists, store its
 * root in the static field and run Init, which puts the canvas in camera space above other UI and
 * indexes each child's UGUINativeAdUI by its type.
 */
using UI;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class UGUINativeAdRoot : MonoBehaviour
{
    static UGUINativeAdRoot inst;
    Dictionary<NativeAdType, UGUINativeAdUI> adDic;
    CanvasScaler canvasScaler;
    /// <summary>
    /// Lets Init build the dictionary only once; a second pass would add the same types again.
    /// </summary>
    private bool isInit = false;
    private void Init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        adDic = new Dictionary<NativeAdType, UGUINativeAdUI>();
        canvasScaler = GetComponent<CanvasScaler>();

        var canvas = GetComponent<Canvas>();
        canvas.worldCamera = UIManager.GetSingleton().GetUICamera();
        canvas.renderMode = RenderMode.ScreenSpaceCamera;
        canvas.sortingLayerName = "ForwardUI";
        canvas.sortingOrder = 30000;
        canvas.overrideSorting = true;
        for (int i = 0; i < transform.childCount; i++)
        {
            // Every child must carry a UGUINativeAdUI, or reading nativeAdType on the next line
            // throws.
            var nativeAdUI = transform.GetChild(i).GetComponent<UGUINativeAdUI>();
            if (nativeAdUI.nativeAdType == default(NativeAdType))
            {
                Debug.LogError(" native ad type failed " + nativeAdUI);
            }
            // A default type is logged but still added, and two children sharing one type make Add
            // throw.
            adDic.Add(nativeAdUI.nativeAdType, nativeAdUI);
        }
    }

    public static UGUINativeAdUI GetNativeUI(NativeAdType adType)
    {
        // Unity's bool conversion is false for a destroyed object too, so a destroyed root is
        // rebuilt here.
        if (!inst)
        {
            var obj = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/NativeAd"));
            inst = obj.GetComponent<UGUINativeAdRoot>();
            inst.Init();
        }
        return inst.adDic.TryGet(adType);
    }

    static public UGUINativeAdUI Create(BaseView baseView, Transform parent, NativeAdType nativeAdType)
    {
        // The default type returns null before any prefab is loaded.
        if (nativeAdType == default(NativeAdType))
        {
            return null;
        }
        if (!inst)
        {
            var obj = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/NativeAd"));
            inst = obj.GetComponent<UGUINativeAdRoot>();
            inst.Init();
        }
        return inst.adDic.TryGet(nativeAdType);
    }
}

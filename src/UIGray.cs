/*
 * Swaps a component's material for a gray shader material and back. Init caches the Graphic, Image
 * or Renderer chosen by grayType and remembers its material as the default. It also creates a
 * private gray material from one shader shared by all instances, and SetGray assigns one material
 * or the other. AddAllChild puts a UIGray on every active Renderer, Image and Graphic under a
 * transform and returns them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIGray : MonoBehaviour
{
    private Graphic _graphic;
    private Image _img;
    private Renderer _renderer;
    private Material grayMaterial;
    private Material defaultMaterial;
    private static Shader _shader;

    /// <summary>
    /// 类型
    /// </summary>
    public GrayType grayType;

    public enum GrayType
    {
        Graphic,
        Renderer,
        Image,
    }

    public bool isAwakeGray = false;
    private bool _isEnable;

    private void Awake()
    {
        Init();
    }

    /// <summary>
    /// Image is checked before Graphic because an Image is also a Graphic.
    /// </summary>
    private void Reset()
    {
        if (GetComponent<Image>())
        {
            grayType = GrayType.Image;
        }
        else if (GetComponent<Renderer>())
        {
            grayType = GrayType.Renderer;
        }
        else if (GetComponent<Graphic>())
        {
            grayType = GrayType.Graphic;
        }
    }

    /// <summary>
    /// Reads give null when the cached component is missing, but writes do not check, so SetGray on
    /// an object without it throws. For a Renderer, reading material makes Unity create a
    /// per-renderer copy.
    /// </summary>
    Material Mat
    {
        get
        {
            switch (grayType)
            {
                case GrayType.Graphic:
                    return _graphic != null ? _graphic.material : null;
                case GrayType.Image:
                    return _img != null ? _img.material : null;
                case GrayType.Renderer:
                    return _renderer != null ? _renderer.material : null;
            }

            return null;
        }
        set
        {
            switch (grayType)
            {
                case GrayType.Graphic:
                    _graphic.material = value;
                    break;
                case GrayType.Image:
                    _img.material = value;
                    break;
                case GrayType.Renderer:
                    _renderer.material = value;
                    break;
            }
        }
    }

    void Init()
    {
        switch (grayType)
        {
            case GrayType.Graphic:
                _graphic = GetComponent<Graphic>();
                break;
            case GrayType.Image:
                _img = GetComponent<Image>();
                break;
            case GrayType.Renderer:
                _renderer = GetComponent<Renderer>();
                break;
        }

        // The default is captured only once, here. A material set on the component later is
        // replaced by this one when gray is turned off.
        defaultMaterial = Mat;
        if (_shader == null)
        {
            _shader = Shader.Find("Ixlenia/Sprites/Gray");
        }

        grayMaterial = new Material(_shader);

        if (isAwakeGray)
        {
            SetGray(isAwakeGray, true);
        }
    }

    private void OnDestroy()
    {
        Destroy(grayMaterial);
    }

    /// <summary>
    /// _isEnable starts false, so SetGray(false) on a fresh instance does nothing unless forced.
    /// </summary>
    public void SetGray(bool isEnable, bool forceSet = false)
    {
        if (_isEnable != isEnable || forceSet )
        {
            _isEnable = isEnable;
            Mat = isEnable ? grayMaterial : defaultMaterial;
        }
    }

    public static List<UIGray> AddAllChild(Transform tf)
    {
        List<UIGray> list = new List<UIGray>();


        var renderers = tf.GetComponentsInChildren<Renderer>();

        foreach (var renderer1 in renderers)
        {
            var gray = renderer1.transform.GetOrAddComponent<UIGray>();
            // One added here woke as a Graphic: it is made a Renderer one.
            if (gray.grayType == GrayType.Graphic && gray._graphic == null)
            {
                Destroy(gray.grayMaterial);
                gray.grayType = GrayType.Renderer;
                gray.Init();
            }
            list.Add(gray);
        }

        var images = tf.GetComponentsInChildren<Image>();
        foreach (var image in images)
        {
            // There is no re-typing here: a UIGray added as Graphic finds the Image through
            // GetComponent<Graphic>, since Image is a Graphic.
            var gray = image.transform.GetOrAddComponent<UIGray>();
            list.Add(gray);
        }

        var graphics = tf.GetComponentsInChildren<Graphic>();
        foreach (var graphic in graphics)
        {
            var gray = graphic.transform.GetOrAddComponent<UIGray>();
            // Images are Graphics and were already listed, so only new ones are added. The Image
            // pass itself does no such check, so an object with both a Renderer and an Image
            // appears twice.
            if (list.FindIndex((x) => x == gray) == -1)
            {
                list.Add(gray);   
            }
        }

        return list;
    }
}

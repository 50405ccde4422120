/*
 * Builds each UI view on first request by instantiating its prefab from Resources, parenting it
 * under this manager and caching it by UIType. It also finds a camera for the UI.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// Creates each view once from its prefab and keeps it under this object.
    /// </summary>
    public class UIManager : MonoBehaviourSingleton<UIManager>
    {
        public Camera uiCamera;

        private Dictionary<UIType, BaseView> _views = new Dictionary<UIType, BaseView>();

        public BaseView GetSingleView(UIType viewType)
        {
            BaseView view;
            // A destroyed view compares equal to null under Unity's == overload, so it is built
            // again and its cache entry replaced.
            if (!_views.TryGetValue(viewType, out view) || view == null)
            {
                GameObject go = Object.Instantiate(Resources.Load<GameObject>(viewType.Path));
                go.transform.parent = transform;
                view = go.GetComponent<BaseView>();
                view.Init();
                _views[viewType] = view;
            }
            return view;
        }

        public Camera GetUICamera()
        {
            // Falls back to the first of Camera.allCameras and keeps it. The result stays null
            // when there is none.
            if (uiCamera == null && Camera.allCameras.Length > 0)
            {
                uiCamera = Camera.allCameras[0];
            }
            return uiCamera;
        }
    }
}

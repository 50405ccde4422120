/*
 * Every method body in this class is empty, so calling Start, Speed, HuaFei or any
 * MianFeiShengChan method, including from a UI button, changes no state and has no visible effect.
 */
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;
using DG.Tweening.Plugins.Options;
using UnityEngine.UI;
public class GGGGG : MonoBehaviour {

    void Start()
    {

    }
   public void Speed()
    {
        
    }
    public void HuaFei()
    {

    }


    /// <summary>
    /// 免费生产白菜
    /// </summary>
    public void MianFeiShengChanBC()
    {
     
    }
    public void MianFeiShengChanHLB()
    {

    }
    public void MianFeiShengChanXHS()
    {

    }
    public void MianFeiShengChanQZ()
    {

    }
    public void MianFeiShengChanNG()
    {

    }
    public void MianFeiShengChanYM()
    {
       
    }
    public void MianFeiShengChanYu()
    {

    }
    public void MianFeiShengChanYang()
    {

    }
    public void MianFeiShengChanJi()
    {

    }
}

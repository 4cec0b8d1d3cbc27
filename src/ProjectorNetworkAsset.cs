/*
 * Fades a pooled projector in when it is enabled, and fades it out before returning it to the
 * pool. The material property clones the projector's material once, so tweens on _MainColor affect
 * only this instance.
 */
using Talteno.Pooling;
using DG.Tweening;
using UnityEngine;

[RequireComponent(typeof(PoolMember))]
public class ProjectorNetworkAsset : NetworkAsset, INetworkObject {
    Material _material;
    Material material {
        get {
            if(_material == null) {
                _material = new Material(GetComponent<Projector>().material);
                GetComponent<Projector>().material = _material;
            }

            return _material;

        }
    }
    Color color;
    protected void OnEnable () {
        Logger.Log("ProjectorNetworkAsset ENABLED");
        color = material.GetColor("_MainColor");
        // Alpha is forced to zero so that the 0.2 second fade always starts from invisible.
        color.a = 0f;
        material.SetColor("_MainColor", color);
        // Killing running tweens first stops a pending fade-out from finishing and returning a
        // reused object to the pool.
        Logger.Log("Killed tweens:" + DG.Tweening.ShortcutExtensions.DOKill(material));
        material.DOFade(1f, "_MainColor", 0.2f);
    }

    public void Destroy() {
        Logger.Log("Killed tweens:" + DG.Tweening.ShortcutExtensions.DOKill(material));
        Logger.Log("ProjectorNetworkAsset, Destroy");
        material.DOFade(0f, "_MainColor", 0.4f).OnComplete(ReturnToPool);
    }

    Transform INetworkObject.transform { 
        get { return base.transform; } 
    }
}

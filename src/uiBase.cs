/*
 * A base for UI panels. Awake flags the WorldCanvas scene, and Start then calls the overridable
 * Clean and TestFill so subclasses can show sample content. Inst and c2hex help create child rows
 * and colour tags.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class uiBase : MonoBehaviour {
    protected bool FillTest = false;

    protected void Awake() {
        if (SceneManager.GetActiveScene().name == "WorldCanvas") {
            FillTest = true;
        }
    }

    /// <summary>
    /// Copies pref under this transform, activates the copy and returns its component T.
    /// </summary>
    protected T Inst<T>(Transform pref) {
        Component nt = Instantiate(pref, transform);
        T nc = nt.GetComponent<T>();
        nt.gameObject.SetActive(true);
        return nc;
    }

    /// <summary>
    /// Alpha is dropped, so (192, 45, 195) gives #C02DC3.
    /// </summary>
    protected string c2hex(Color32 c) {
        return "#" + ColorUtility.ToHtmlStringRGB(c);
    }

	// Use this for initialization
	protected void Start () {
		if(FillTest) {
            Clean();
            TestFill();
        }
    }

    virtual protected void Clean() {
    }

    virtual protected void TestFill() {
    }

    public void Log(object o) {
        Debug.Log(o);
    }
}

/*
 * A shop panel that shows itself when Show is called and hides when its _btnHide child button is
 * clicked, reachable elsewhere through a lazily found static instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopDialog : MonoBehaviour {
	Button _btnHide;
	GameObject _ShopDialog;

	static ShopDialog _Instance;
	public static ShopDialog instance {
		get {
			if (_Instance == null) {
				_Instance = FindObjectOfType<ShopDialog> ();
			}
			return _Instance;
		}
	}		

	void Start(){
		_Instance = this;
		_ShopDialog = this.gameObject;

		// Requires a direct child named _btnHide that carries a Button component.
		_btnHide = _ShopDialog.transform.Find ("_btnHide").GetComponent <Button>();
		_btnHide.onClick.AddListener (()=>{OnBtnClick(_btnHide);});
	}

	void Update(){

	}

	public void Show(){
		this.gameObject.SetActive (true);
	}

	void OnBtnClick(Button btn){
		if (btn == _btnHide) {
			this.gameObject.SetActive (false);
		}
	}
}

/*
 * On Start, if the parent's name is saved as "Unlocked" (the key BuyWeapon sets), hides this lock
 * image and the price, shows the select image and destroys this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockWeapons : MonoBehaviour {

	
	public GameObject weaponMoney;
	
	public GameObject select;


	void Start () {

        if(PlayerPrefs.GetString(transform.parent.gameObject.name, "locked") == "Unlocked")
        {
            GetComponent<Image>().enabled = false;
            select.GetComponent<Image>().enabled = true;
            weaponMoney.SetActive(false);
			Destroy (this.gameObject);
        }

	}
}

/*
 * Wires two buttons when the alert starts: the confirm button raises the static confirm event with
 * this alert's name, and the back area hides the alert.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlertController : MonoBehaviour {


    public delegate void ConfirmHandler(string alertName);
	public static event ConfirmHandler On_ConfirmEvent;

    public string alertName;

	void Start () {

        getButton("confirmButton").buttonReleased = delegate (EButton a)
        {
            On_ConfirmEvent(alertName);

        };
        getButton("backArea").buttonReleased = delegate (EButton a)
        {

            gameObject.SetActive(false);

        };
    }

    public EButton getButton(string name)
    {
        // Searches the whole scene by name, not only this alert's children.
        return (GameObject.Find(name)).GetComponent<EButton>();
    }
}

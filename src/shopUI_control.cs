/*
 * Fills in the shell shop panel's texts: Start finds its buttons and labels by scene object name,
 * and Update refreshes them on the first frame and then about every half second. When game_manager
 * reports language 1, Update writes Japanese captions into the buttons and labels; for any
 * language it shows the player's current total shell stock.
 */
using UnityEngine;
using UnityEngine.UI;

public class shopUI_control : MonoBehaviour {

	public Button ui_button_purchase300shell;
	public Button ui_button_purchase1000shell;
	public Button ui_button_purchase2100shell;
	public Button ui_button_backtofrontpanel;

	public Text ui_text_buy_panel_explanation;
	public Text ui_text_your_current_shells;
	public Text ui_text_your_current_shells_number;
	public Text ui_text_remarks;

	public Text ui_text_shell_300;
	public Text ui_text_shell_1000;
	public Text ui_text_shell_2100;

	float interval_timer;
	void Start () {
		
		// Each name must match a scene object with the right component, or Start stops at the
		// first one missing.
		ui_button_purchase300shell=GameObject.Find("button_purchase300shell").GetComponent<Button>();
		ui_button_purchase1000shell=GameObject.Find("button_purchase1000shell").GetComponent<Button>();
		ui_button_purchase2100shell=GameObject.Find("button_purchase2100shell").GetComponent<Button>();
		ui_button_backtofrontpanel=GameObject.Find("button_purchase_backtofrontpanel").GetComponent<Button>();

		ui_text_buy_panel_explanation=GameObject.Find("text_buy_panel_explanation").GetComponent<Text>();
		ui_text_your_current_shells=GameObject.Find("text_your_current_shells").GetComponent<Text>();
		ui_text_your_current_shells_number=GameObject.Find("text_your_current_shells_number").GetComponent<Text>();
		ui_text_remarks=GameObject.Find("text_remarks").GetComponent<Text>();

		ui_text_shell_300=GameObject.Find("text_shell_300").GetComponent<Text>();
		ui_text_shell_1000=GameObject.Find("text_shell_1000").GetComponent<Text>();
		ui_text_shell_2100=GameObject.Find("text_shell_2100").GetComponent<Text>();

		interval_timer=0;
	}
	
	// Update is called once per frame
	void Update () {
		// Zero only on the first frame; after a refresh the timer restarts at 0.01, so the next
		// refresh comes about 0.49 seconds later.
		if(interval_timer==0 || interval_timer>0.5f){
			//button no text;

			//setting if english,japanese
			if(game_manager.gamegod_systemlanguage==1){//system forced japanese language no dialog
				// Button captions are on a child object named "Text" under each button.
				Text ui_purchase300text=ui_button_purchase300shell.transform.Find("Text").GetComponent<Text>();
				ui_purchase300text.text="購入";
				Text ui_purchase1000text=ui_button_purchase1000shell.transform.Find("Text").GetComponent<Text>();
				ui_purchase1000text.text="購入";
				Text ui_purchase2100text=ui_button_purchase2100shell.transform.Find("Text").GetComponent<Text>();
				ui_purchase2100text.text="購入";
				Text ui_button_backtofrontpaneltext=ui_button_backtofrontpanel.transform.Find("Text").GetComponent<Text>();
				ui_button_backtofrontpaneltext.text="戻る";

				ui_text_buy_panel_explanation.text="戦艦主砲砲弾ショップ";
				ui_text_your_current_shells.text="あなたが所有している総砲弾数：";
				ui_text_remarks.text="注：１回のバトルで使える砲弾の数は90発です。";
			}
			// Written on every refresh whatever the language, so changes to the stock show within
			// about half a second.
			ui_text_your_current_shells_number.text=game_manager.gamegod_total_houdan_stock.ToString();
			
			interval_timer=0.01f;
		}
		interval_timer+=Time.deltaTime;
	}//upd
}//class over

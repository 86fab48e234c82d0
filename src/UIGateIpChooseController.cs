/*
 * Launch-time server picker: the player chooses a server type, then an address from a preset list
 * or free text, plus toggles for the new-player flow, channel login and a version override. Start
 * restores the last choices from PlayerPrefs, and onChange shows the address control for the
 * selected type. onSubmit saves the choices, normalises the address, hands it to launcher and
 * calls launch.
 */
using System;
using UnityEngine;
using TELROLIX.Native;

public class UIGateIpChooseController : MonoBehaviour {

	public Launcher launcher;
	public GameObject serverTypeObj;
	public GameObject localGateIpObj;
	public GameObject normalGateIpObj;
	public GameObject customGateIpObj;
    public UIToggle channelLoginToggle;
    public UIToggle show999Toggle;
	public UIToggle excuteNewb;

	private UIPopupList serverTypePopupList;
	private UIPopupList localGateIpPopupList;
	private UIPopupList normalGateIpPopupList;
	private UIInput customGateIpInput;

	/// <summary>
	/// Stays at ST_LOCAL until onChange runs.
	/// </summary>
	private ServerType serverType;

	private enum ServerType{
		ST_LOCAL = 0,ST_NORMAL = 1,ST_CUSTOM = 2
	}
	
	void Awake(){
		serverTypePopupList = serverTypeObj.GetComponentInChildren<UIPopupList> ();
		localGateIpPopupList = localGateIpObj.GetComponentInChildren<UIPopupList> ();
		normalGateIpPopupList = normalGateIpObj.GetComponentInChildren<UIPopupList> ();
		customGateIpInput = customGateIpObj.GetComponentInChildren<UIInput> ();
	}

	void Start(){
		int serverTypeIndex = PlayerPrefs.GetInt ("ServerType", 0);
		// A stored index past the popup's items is ignored, and the popup keeps its own value.
		if (serverTypeIndex < serverTypePopupList.items.Count) {
			serverTypePopupList.value = serverTypePopupList.items [serverTypeIndex];
		}

		string ip = PlayerPrefs.GetString ("SelectIp", string.Empty);
		if (!ip.Equals (string.Empty)) {
			if(serverTypeIndex == 0){
				localGateIpPopupList.value = ip;
			}else if(serverTypeIndex == 1){
				normalGateIpPopupList.value = ip;
			}else if(serverTypeIndex == 2){
				customGateIpInput.value = ip;
			}
		}

		excuteNewb.value = PlayerPrefs.GetInt ("execute_newb", 1) == 1 ? true : false;
        this.channelLoginToggle.gameObject.SetActive(false);
        this.show999Toggle.gameObject.SetActive(false);
        this.channelLoginToggle.gameObject.SetActive(true);
        this.show999Toggle.gameObject.SetActive(true);
        string enableChannelSDK = PlayerPrefs.GetString("EnableChannelSDK", "false");
        string show999 = PlayerPrefs.GetString("Show999", "false");
        // onSubmit stores these as lowercase "true" or "false", which bool.Parse reads back.
        this.channelLoginToggle.value = bool.Parse(enableChannelSDK);
        this.show999Toggle.value = bool.Parse(show999);
	}

	public void onChange(string selection){
		// The popup's item order must match the enum values 0 to 2. A selection not in the list
		// gives -1, which matches no branch and leaves the panels as they are.
		serverType = (ServerType)serverTypePopupList.items.IndexOf (selection);
		if (serverType == ServerType.ST_LOCAL) {
			localGateIpObj.SetActive (true);
			normalGateIpObj.SetActive (false);
			customGateIpObj.SetActive (false);
		} else if (serverType == ServerType.ST_NORMAL) {
			localGateIpObj.SetActive (false);
			normalGateIpObj.SetActive (true);
			customGateIpObj.SetActive (false);
		} else if (serverType == ServerType.ST_CUSTOM) {
			localGateIpObj.SetActive (false);
			normalGateIpObj.SetActive (false);
			customGateIpObj.SetActive (true);
		}
	}

	public void onSubmit(){
		string ip = string.Empty;
		if (serverType == ServerType.ST_LOCAL) {
			ip = localGateIpPopupList.value;
		} else if (serverType == ServerType.ST_NORMAL) {
			ip = normalGateIpPopupList.value;
		} else if (serverType == ServerType.ST_CUSTOM) {
			ip = customGateIpInput.value;
		}

		// The raw text is saved before it is rewritten, so Start can restore exactly what was
		// chosen.
		PlayerPrefs.SetInt ("ServerType",(int)serverType);
		PlayerPrefs.SetString ("SelectIp", ip);
		// Text containing '>' keeps only the part after the first '>', so "name>host" becomes
		// "host". A scheme is added unless the text already begins with "http", which also keeps
		// "https" addresses.
		if (ip.Contains(">")){
			string[] items = ip.Split(new char[]{'>'});
			ip = items[1];
		}

		if (!ip.StartsWith("http")) {
			ip = "http://" + ip;
		}
		
		NativeCaller.loadDeviceInfo ();

		if(excuteNewb.value){
			PlayerPrefs.SetInt ("execute_newb", 1);
		}else{
			PlayerPrefs.SetInt ("execute_newb", 0);
		}
		
        PlayerPrefs.SetString("EnableChannelSDK", this.channelLoginToggle.value.ToString().ToLower());
        PlayerPrefs.SetString("Show999", this.show999Toggle.value.ToString().ToLower());

        // VersionName is written only when the toggle is on; turning it off leaves any earlier
        // value in place.
        if (this.show999Toggle.value)
        {
            PlayerPrefs.SetString("VersionName", "9.9.9");
        }

		// gateIp must be set before launch is called.
		launcher.gateIp = ip;
		launcher.launch ();
	}
}

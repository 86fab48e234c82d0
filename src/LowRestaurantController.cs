using UnityEngine;
using FennoDex.Util;

public class LowRestaurantController : MonoBehaviour {

	public GameObject storeLogo;

    void Start()
    {
        long[] array = LuaUtil.judgeReceiveMeal();
        if(array[0] == 2) //当天领取最后一次
        {
            storeLogo.gameObject.SetActive(true);
        }
        else //else 领取0次或者1次
        {
            storeLogo.gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update () {
	
	}
}

/*
 * Drives a car-selection screen whose child objects are the cars. The arrow buttons move index,
 * show only that child, and refresh the arrows. IsHaveThisCar switches between the owned view and
 * the locked view with a price. Ownership is stored in PlayerPrefs as "Car"+index set to 3, and
 * coins are stored as "MyCoins". BuyCarBtnClick checks the price in CarMoney and deducts it.
 * OnOkButtonClick stores index as "MyCar" and loads scene 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CarMananger : MonoBehaviour
{
    //用来记载每辆车的价格
    public int[] CarMoney;
    public static CarMananger Instance;
    public GameObject[] CarArrayPrefabs;
    public int index;
    public Text MyCoins;
    public Button Right;
    public Button Left;
    public Text CarSellMoney;
    public Button BuyButton;
    public Button UpGrade;
    public Button StartGame;
    public GameObject Lock;
    public GameObject TiShiPanel;
    public Text TiShiText;
    // Use this for initialization
    void Awake()
    {
        Instance = this;
        // A missing MyCoins key reads as 0, so the label shows 0 until coins are seeded.
        MyCoins.text = PlayerPrefs.GetInt("MyCoins").ToString();
        print(PlayerPrefs.GetInt("MyCoins").ToString());
        IsHaveThisCar();
    }

    public void OnNextButtonClick()
    {
        // Stays in range only while IsCanActive hides Right at index 2 and Left at index 0.
        index++;
        CarLoser();
        transform.GetChild(index).gameObject.SetActive(true);
        IsHaveThisCar();
    }

    public void OnPreButtonClick()
    {
        index--;
        CarLoser();
        transform.GetChild(index).gameObject.SetActive(true);
        IsHaveThisCar();
    }

    /// <summary>
    /// 用来判断是否有这辆车
    /// </summary>
    public void IsHaveThisCar()
    {
        // Only the value 3 counts as owned. A missing key reads as 0, so with Car1 = 0 the lock
        // shows with CarMoney[1] as the price.
        if(PlayerPrefs.GetInt("Car" + index.ToString()) ==3)
        {
            //显示对应选项
            IsHaveCar(true);
            LockLose();
        }
        else
        {
            Lock.SetActive(true);
            CarSellMoney.text = CarMoney[index].ToString();
            LockOn();
        }
    }

    /// <summary>
    /// 没有拥有车的情况下锁具置为false；
    /// </summary>
    public void LockOn()
    {
        UpGrade.interactable =false;
        StartGame.interactable =false;
    }
    /// <summary>
    /// 已经拥有车的情况下锁具置为ture；
    /// </summary>
    public void LockLose()
    {
        UpGrade.interactable = true;
        StartGame.interactable =true;
    }

    /// <summary>
    /// 每次转换车时先让车都不显示
    /// </summary>
    private void CarLoser()//不显示车；
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).gameObject.activeSelf)
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
        }
        IsCanActive();
    }

    private void IsCanActive()//左右控件显示隐藏
    {
        // Index 0 shows only Right, index 2 shows only Left, and any other index shows both. For
        // example, stepping from 0 to 1 shows both arrows.
        if (index == 0)
        {
            Right.gameObject.SetActive(true);
            Left.gameObject.SetActive(false);
        }
        else if (index == 2)
        {
            Left.gameObject.SetActive(true);
            Right.gameObject.SetActive(false);
        }
        else
        {
            Left.gameObject.SetActive(true);
            Right.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// 判断钱是否足够买车，足够则扣除车钱；
    /// </summary>
    public void BuyCarBtnClick()
    {
        print(CarMoney[index]);
        print(PlayerPrefs.GetInt("MyCoins"));

        //如果自己的钱大于车的价值时
        if (PlayerPrefs.GetInt("MyCoins") >= CarMoney[index])
        {
            PlayerPrefs.SetInt("Car" + index, 3);//已经拥有车了

            PlayerPrefs.SetInt("MyCoins", (PlayerPrefs.GetInt("MyCoins") - CarMoney[index]));//可用金币-价格
            MyCoins.text = PlayerPrefs.GetInt("MyCoins").ToString();
            // Writes the ownership flag and the reduced balance to disk together.
            PlayerPrefs.Save();
            LockLose();
            IsHaveCar(true);
        }
        else
        {
            IsHaveCar(false);
        }
    }

    private void IsHaveCar(bool have)
    {
        if (have)
        {
            //显示对应选项
            Lock.SetActive(false);
        }
        else
        {
            Lock.SetActive(true);
            TiShiPanel.SetActive(true);
            // BuyButton stays disabled while the message is shown and is re-enabled after one
            // second of scaled time.
            StartCoroutine(ShowMessage("您的金钱不够,请通过更多的关卡来获取金币"));
        }
    }
    IEnumerator ShowMessage(string msg)
    {
        TiShiText.text = msg;
        BuyButton.interactable = false;
        yield return new WaitForSeconds(1);
        TiShiPanel.SetActive(false);
        BuyButton.interactable = true;
    }

    public void OnOkButtonClick()
    { 
        PlayerPrefs.SetInt("MyCar", index);
        //点击ok后进入到游戏场景
        Application.LoadLevel(2);
    }
}

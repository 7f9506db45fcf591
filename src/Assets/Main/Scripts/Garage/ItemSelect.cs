using System.Collections.Generic;
using UnityEngine;

namespace WelbeVel.Garage
{
    /// <summary>
    /// a menu of items to choose and buy
    /// </summary>
    public class ItemSelect<T> : MonoBehaviour where T : MonoBehaviour
    {
        public List<T> Items = new List<T>();
        public List<T> PurchasedItems = new List<T>();

        // the live menu of that name
        public static ItemSelect<T> GetInstance(string name)
        {
            GameObject go = GameObject.Find(name);
            return go == null ? null : go.GetComponent<ItemSelect<T>>();
        }

        public void ItemPurchased(int index)
        {
            Debug.Log("+++ " + name + " purchased: " + Items[index].name);
            PurchasedItems.Add(Items[index]);
        }
    }
}

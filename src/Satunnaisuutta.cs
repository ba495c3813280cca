/*
 * Picks a random three-part breakfast menu, one entry each from a food, a side and a drink list,
 * stores it in PlayerPrefs and formats it as display text. ArvoRuokalista draws and saves a new
 * menu, and LataaRuokalista restores the saved one. HaeRuokalista needs one of them to have filled
 * rKokoLista first.
 */
using UnityEngine;

[System.Serializable]
public class Satunnaisuutta : MonoBehaviour {
    private string[] ruokalista0, ruokalista1, ruokalista2;
    public string[] rKokoLista;

    public Satunnaisuutta() {
        ruokalista0 = new string[] { "Eggs & Cheese", "Eggs & Bacon", "Ham & Eggs", "Bacon & Sausages", "Scrambled eggs", "Cheese omelette", "French omelette", "Spanish omelette", "Sausages" };
        ruokalista1 = new string[] { "Toast", "French toast", "Pancakes", "Cereals", "Muffin", "Bagel", "Apples", "Bananas", "Grapes", "Fresh fruits" };
        ruokalista2 = new string[] { "Coffee", "Milk", "Water", "Tea", "Hot Chocolate", "Orange juice", "Cranberry juice", "Tomato juice", "Ice tea" };
        rKokoLista = new string[3];
    }

    public void ArvoRuokalista() {
        // Random.Range with int arguments excludes the upper bound, so each pick is a valid index
        // into its list.
        rKokoLista[0] = ruokalista0[Random.Range(0, ruokalista0.Length)];
        rKokoLista[1] = ruokalista1[Random.Range(0, ruokalista1.Length)];
        rKokoLista[2] = ruokalista2[Random.Range(0, ruokalista2.Length)];
        PlayerPrefs.SetString("rLista0", rKokoLista[0]);
        PlayerPrefs.SetString("rLista1", rKokoLista[1]);
        PlayerPrefs.SetString("rLista2", rKokoLista[2]);
    }

    public void LataaRuokalista() {
        rKokoLista[0] = PlayerPrefs.GetString("rLista0");
        rKokoLista[1] = PlayerPrefs.GetString("rLista1");
        rKokoLista[2] = PlayerPrefs.GetString("rLista2");
    }

    public string HaeRuokalista() {
        return "<color=#aba092>Today's Breakfast</color>\n\n" + rKokoLista[0] + "\n" + rKokoLista[1] + "\n" + rKokoLista[2];
    }
}

/*
 * Holds the display labels for the twelve curve formulas and shows the one matching a 1-based
 * difficulty in a UI text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Calculations_Script : MonoBehaviour
{

    public Text text;

    public string[] calculations = {
        "Sin(x)",
        "Sin(x)*Sin(x/2)",
        "Sin(x)*Sin(x/3)",
        "Sin(x)*Sin(x/5)",
        "Sin(x)*Cos(x)",
        "Sin(x)*Sin(x/2)^2",
        "Sin(x)*Sin(x/2)*Sin(x/4)",
        "Sin(x)*Sin(x/2)^3",
        "Sin(x)*Sin(x/3)^2",
        "Sin(x)^2*Sin(x/4)",
        "Sin(x)*Sin(x/2)*Sin(x/3)*Sin(x/4)",
        "Sin(x)*Sin(x/2)^2*Sin(x/3)"
    };

    // Start is called before the first frame update
    void Start()
    {
        text.text = calculations[0];
    }

    public void ChangeText(int dif)
    {
        // The index is difficulty minus one, so 1 maps to the first label and 12 to the last;
        // values outside 1 to 12 throw.
        text.text = calculations[dif - 1];
    }



}

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class space_to_menu_script : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            // Any Fire1 press in this scene returns to the menu.
            SceneManager.LoadScene("menu");
        }
    }
}

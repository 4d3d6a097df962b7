using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Button handlers for the start menu.
/// </summary>
public class MenuStartowe : MonoBehaviour 
{
    //Podczas wybrania opcji Rozpocznij gre od razu przejdz do samej Sceny
    public void RozpocznijGrę()
    {
        // Single mode unloads the menu. The scene name must match the build settings.
        SceneManager.LoadScene("Scena1", LoadSceneMode.Single);
    }
 
    //Podczas wybrania opcji Zakoncz gre od razu zakoncz caly program
    public void ZakonczGrę()
    {
        // Does nothing in the editor, only in a built player.
        Application.Quit();
    }

}

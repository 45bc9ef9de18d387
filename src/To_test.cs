using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class To_test : MonoBehaviour
{
    public Main_Controller controller;
    public TextMeshProUGUI text;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Rewrites the label every frame with the controller's actual_time_show_clash, whether or
        // not it changed.
        text.SetText(controller.actual_time_show_clash.ToString());   
    }
}

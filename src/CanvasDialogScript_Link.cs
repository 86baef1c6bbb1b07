using UnityEngine;

// Ссылка на диалоговое окно для ТС: canvasDialog при загрузке закрыт
public class CanvasDialogScript_Link : MonoBehaviour
{
    public static CanvasDialogScript linkedObject;

    public CanvasDialogScript canvasDialogScript;


    void Awake()
    {
        linkedObject = canvasDialogScript;
    }
}

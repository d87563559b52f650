/*
 * Shows a help message by moving this transform to y -2.76 and hides it by moving it to y -10;
 * isShow makes a repeated Show or Hide do nothing.
 */
using UnityEngine;
using Rooster;

public class PanelHelp : SingletonGame<PanelHelp> {
    public tk2dTextMesh txtHelp;
    Transform trans;
    bool isShow;

    void Awake() {
        trans = transform;
    }

    public void Show(string message) {
        if (!isShow) {
            txtHelp.text = message;
            trans.localPosition = new Vector3(0f, -2.76f, 10f);
            isShow = true;
        }
    }

    public void Hide() {
        if (isShow) {
            isShow = false;
            trans.localPosition = new Vector3(0, -10f, 10f);
        }
    }
}

/*
 * Requests an exchange of ThingManager.Thingid when main.Instance.CheckPackage(0, 1) passes,
 * showing the loading circle that HuntingFateMain.RetrunHuntingDataFormCmd hides while the
 * exchange panel is open.
 */
using UnityEngine;

public class ExChangeThingButton : MonoBehaviour {
    public ExChangeThing ThingManager;
    void OnClick()
    {
        if (main.Instance.CheckPackage(0, 1))
        {
            main.Instance.LoadingCircle(true);
            stUserRequestHuntChangeCmd cmd = new stUserRequestHuntChangeCmd();
            cmd.magicID = ThingManager.Thingid;
            NetworkManager.Instance.Send(cmd);
        }
    }
}

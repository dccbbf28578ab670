/*
 * Turns a press-and-drag on this object into horizontal paging of the BGcontainer transform across
 * three pages. OnMouseDown records where the finger and the background started and halts any snap
 * tween, Update keeps the background under the finger while grabbed, and OnMouseUp compares the
 * release x with the current page's anchor to choose a page. A page change snaps the background
 * there over one second and switches the per-page controls (UpgradeBtn, Storage, DataCenter) and
 * the yellow and purple top-bar counters to match. Position 1 sits at Target3, 2 at Target2 and 3
 * at Target1, and ready gates all of it.
 */
using UnityEngine;
using DG.Tweening;

public class Swipe2 : MonoBehaviour {

    public bool grabbed;
    /// <summary>
    /// Storage clears this when leaving Regular; while it is false, presses and releases do
    /// nothing.
    /// </summary>
    public bool ready;

    private Vector3 StartTouch;
    private Vector3 StartPosition;
    private Vector3 Target1;
    private Vector3 Target2;
    private Vector3 Target3;
    /// <summary>
    /// Current page, 1 to 3; starts at 2 with the background at the origin.
    /// </summary>
    public int Position;

    private GameObject dig_station;
    private GameObject storage;
    private GameObject data_center;

    private GameObject PurpBig;
    private GameObject YellowBig;
    private GameObject PurpSmall;
    private GameObject YellowSmall;

    private Transform BG;
    private float StartBgX;


	void Start () {
        dig_station = GameObject.Find("DigStation");
        storage = GameObject.Find("Storage");
        data_center = GameObject.Find("DataCenter");

        PurpBig = GameObject.Find("PurpNumsBig");
        PurpSmall = GameObject.Find("PurpNumsSmall");
        YellowBig = GameObject.Find("YellowNumsBig");
        YellowSmall = GameObject.Find("YellowNumsSmall");

        BG = GameObject.Find("BGcontainer").transform;

        ready = true;
        Position = 2;
        grabbed = false;

        StartPosition = new Vector3(0f, 0f, 0f);
        // The anchors lie 1.55 units either side of the origin. Page 1's anchor is +1.55 and page
        // 3's is -1.55, so a drag to the right from page 2 reaches page 1.
        Target1 = new Vector3(StartPosition.x - 1.55f, StartPosition.y, StartPosition.z);
        Target2 = new Vector3(StartPosition.x, StartPosition.y, StartPosition.z);
        Target3 = new Vector3(StartPosition.x + 1.55f, StartPosition.y, StartPosition.z);
	}

    void Update()
    {
        if(grabbed)
        { 
            // Absolute mapping from the press point, so no error builds up: with StartBgX 0,
            // StartTouch.x 0.5 and the finger now at 0.8, the background sits at 0.3.
            BG.position = new Vector3(StartBgX + (Camera.main.ScreenToWorldPoint(Input.mousePosition).x - StartTouch.x), BG.position.y, BG.position.z);
        }
    }

    void OnMouseDown()
    {
        if (ready)
        {
            grabbed = true;

            StartTouch = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            StartBgX = BG.position.x;

            // Stops any snap still in flight, so the drag takes over from wherever that snap had
            // reached.
            BG.DOKill();
        }
    }

    void OnMouseUp()
    {
        if (ready)
        {
            grabbed = false;

            // Each case moves at most one page per release, so even a long drag from page 1 stops
            // at page 2.
            switch (Position)
            {

                case 1:
                    // Example: a release at x 1.2 gives 1.2 - 1.55 = -0.35, below -0.2, so the
                    // view goes to page 2. A release at 1.45 gives -0.1 and snaps back to page 1.
                    if (BG.position.x - Target3.x < -0.2f)
                    {
                        BG.DOMove(Target2, 1f);
                        Position = 2;

                        // Leaving page 1 hides Storage and brings back the yellow counters;
                        // PurpSmall is neither moved nor flagged here.
                        dig_station.GetComponent<UpgradeBtn>().TurnOn();

                        storage.GetComponent<Storage>().TurnOff();

                        YellowSmall.GetComponent<TopBarMove>().Show();
                        PurpBig.GetComponent<TopBarMove>().Hide();
                        YellowBig.GetComponent<TopBarMove>().Show();

                        // Each Render flag follows its counter's visibility: true for a counter
                        // just shown, false for one just hidden.
                        YellowSmall.GetComponent<NumContainerController>().Render = true;
                        YellowBig.GetComponent<NumContainerController>().Render = true;
                        PurpBig.GetComponent<NumContainerController>().Render = false;
                    }
                    // If x - Target3.x is exactly -0.2, neither branch runs and the background
                    // stays where it was let go.
                    if (BG.position.x - Target3.x > -0.2f)
                    {
                        BG.DOMove(Target3, 1f);
                        Position = 1;
                    }
                    break;


                case 2:
                    // Example: a release at x 0.5 gives 0.5 > 0.2 and opens page 1, a release at
                    // -0.5 opens page 3, and a release at 0.1 snaps back to page 2.
                    if (BG.position.x - Target2.x > 0.2f)
                    {
                        BG.DOMove(Target3, 1f);
                        // Position 1 is the storage screen, with the background at Target3.
                        Position = 1;

                        storage.GetComponent<Storage>().TurnOn();

                        dig_station.GetComponent<UpgradeBtn>().TurnOff();

                        PurpBig.GetComponent<TopBarMove>().Show2();
                        YellowBig.GetComponent<TopBarMove>().Show();
                        YellowSmall.GetComponent<TopBarMove>().Hide();

                        PurpBig.GetComponent<NumContainerController>().Render = true;
                        YellowBig.GetComponent<NumContainerController>().Render = true;
                        YellowSmall.GetComponent<NumContainerController>().Render = false;
                    }
                    // A drag left of -0.2 goes to the data centre, Position 3, with the
                    // background at Target1.
                    if (BG.position.x - Target2.x < -0.2f)
                    {
                        BG.DOMove(Target1, 1f);
                        Position = 3;
                        dig_station.GetComponent<UpgradeBtn>().TurnOff();
                        data_center.GetComponent<DataCenter>().TurnOn();

                        PurpBig.GetComponent<TopBarMove>().Show();
                        PurpSmall.GetComponent<TopBarMove>().Show();
                        YellowBig.GetComponent<TopBarMove>().Hide();
                        YellowSmall.GetComponent<TopBarMove>().Hide();


                        PurpBig.GetComponent<NumContainerController>().Render = true;
                        PurpSmall.GetComponent<NumContainerController>().Render = true;
                        YellowSmall.GetComponent<NumContainerController>().Render = false;
                        YellowBig.GetComponent<NumContainerController>().Render = false;
                    }
                    if (BG.position.x - Target2.x > -0.2f && BG.position.x - Target2.x < 0.2f)
                    {
                        BG.DOMove(Target2, 1f);
                        Position = 2;
                    }
                    break;

                case 3:
                    // Example: a release at x -1.2 gives -1.2 - (-1.55) = 0.35, above 0.2, so the
                    // view returns to page 2 and DataCenter is turned off.
                    if (BG.position.x - Target1.x > 0.2f)
                    {
                        BG.DOMove(Target2, 1f);
                        Position = 2;

                        dig_station.GetComponent<UpgradeBtn>().TurnOn();

                        data_center.GetComponent<DataCenter>().TurnOff();

                        PurpBig.GetComponent<TopBarMove>().Hide();
                        PurpSmall.GetComponent<TopBarMove>().Hide();
                        YellowBig.GetComponent<TopBarMove>().Show();
                        YellowSmall.GetComponent<TopBarMove>().Show();

                        YellowSmall.GetComponent<NumContainerController>().Render = true;
                        YellowBig.GetComponent<NumContainerController>().Render = true;

                        PurpSmall.GetComponent<NumContainerController>().Render = false;
                        PurpBig.GetComponent<NumContainerController>().Render = false;
                    }
                    // In case 3 any release below 0.2 snaps to Target1, so a drag to the left
                    // also stays put.
                    if (BG.position.x - Target1.x < 0.2f)
                    {
                        BG.DOMove(Target1, 1f);
                        Position = 3;
                    }
                    break;
            }
        }
    }


}

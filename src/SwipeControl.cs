/*
 * Pages the parent transform across the same three anchors as Swipe2, but moves it against the
 * finger and numbers the pages the other way round. OnMouseDown records the touch and halts any
 * snap on the parent, Update drags the parent frame by frame, and OnMouseUp snaps it to a page by
 * the same 0.2 rule and switches UpgradeBtn, Storage, DataCenter and the counters to match. Here
 * Position 1 sits at Target1 and shows Storage, and Position 3 sits at Target3 and shows
 * DataCenter. ready starts false, so nothing responds until it is set true from outside.
 */
using UnityEngine;
using DG.Tweening;

public class SwipeControl : MonoBehaviour {

    public bool grabbed;
    public bool ready;

    private Vector3 StartTouch;
    private Vector3 StartPosition;
    private Vector3 Target1;
    private Vector3 Target2;
    private Vector3 Target3;
    public int Position;

    private GameObject dig_station;
    private GameObject storage;
    private GameObject data_center;

    private GameObject PurpBig;
    private GameObject YellowBig;
    private GameObject PurpSmall;
    private GameObject YellowSmall;

    private Transform BG;


	void Start () {
        dig_station = GameObject.Find("DigStation");
        storage = GameObject.Find("Storage");
        data_center = GameObject.Find("DataCenter");

        PurpBig = GameObject.Find("PurpNumsBig");
        PurpSmall = GameObject.Find("PurpNumsSmall");
        YellowBig = GameObject.Find("YellowNumsBig");
        YellowSmall = GameObject.Find("YellowNumsSmall");

        BG = GameObject.Find("BGcontainer").transform;

        ready = false;
        Position = 2;
        grabbed = false;

        StartPosition = new Vector3(0f, 0f, 0f);
        // These are the same anchors as in Swipe2: -1.55, 0 and +1.55 on x.
        Target1 = new Vector3(StartPosition.x - 1.55f, StartPosition.y, StartPosition.z);
        Target2 = new Vector3(StartPosition.x, StartPosition.y, StartPosition.z);
        Target3 = new Vector3(StartPosition.x + 1.55f, StartPosition.y, StartPosition.z);
	}

    void Update()
    {
        if(grabbed)
        {
            // Relative drag: each frame subtracts the finger's travel since the last frame, then
            // takes the finger's place as the new StartTouch.
            transform.parent.transform.position = new Vector3(transform.parent.transform.position.x - Camera.main.ScreenToWorldPoint(Input.mousePosition).x + StartTouch.x, transform.parent.transform.position.y, transform.parent.transform.position.z);
            // Example: with the parent at 0, StartTouch.x at 0.3 and the finger now at 0.5, the
            // parent moves to -0.2 and 0.5 becomes the new StartTouch, so a finger moving right
            // pushes the parent left.
            StartTouch = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
    }

    void OnMouseDown()
    {
        if (ready)
        {
            grabbed = true;

            StartTouch = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            // Kills the tweens on the parent, which is what OnMouseUp animates, so a running snap
            // no longer fights the drag.
            transform.parent.transform.DOKill();
        }
    }

    void OnMouseUp()
    {
        if (ready)
        {
            grabbed = false;

            // As in Swipe2, each release moves at most one page. An offset of exactly ±0.2 from
            // the anchor matches no branch and leaves the parent where it was released.
            switch (Position)
            {

                case 1:
                    // Example: a release at -1.2 gives -1.2 - (-1.55) = 0.35, above 0.2, so the
                    // parent returns to page 2, shows UpgradeBtn and hides Storage. At -1.45 the
                    // offset is 0.1 and it snaps back to Target1.
                    if (transform.parent.transform.position.x - Target1.x > 0.2f)
                    {
                        transform.parent.transform.DOMove(Target2, 1f);
                        Position = 2;

                        dig_station.GetComponent<UpgradeBtn>().TurnOn();

                        storage.GetComponent<Storage>().TurnOff();

                        YellowSmall.GetComponent<TopBarMove>().Show();
                        PurpBig.GetComponent<TopBarMove>().Hide();
                        YellowBig.GetComponent<TopBarMove>().Show();

                        // Render flags track visibility; PurpSmall is not touched when moving
                        // between pages 1 and 2.
                        YellowSmall.GetComponent<NumContainerController>().Render = true;
                        YellowBig.GetComponent<NumContainerController>().Render = true;
                        PurpBig.GetComponent<NumContainerController>().Render = false;
                    }
                    if (transform.parent.transform.position.x - Target1.x < 0.2f)
                    {
                        transform.parent.transform.DOMove(Target1, 1f);
                        Position = 1;
                    }
                    break;


                case 2:
                    // Example: a release at 0.5 opens page 3 with the parent at +1.55, a release
                    // at -0.5 opens page 1 with the parent at -1.55, and a release at 0.1 snaps
                    // back to 0.
                    if (transform.parent.transform.position.x - Target2.x > 0.2f)
                    {
                        transform.parent.transform.DOMove(Target3, 1f);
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
                    if (transform.parent.transform.position.x - Target2.x < -0.2f)
                    {
                        transform.parent.transform.DOMove(Target1, 1f);
                        Position = 1;

                        storage.GetComponent<Storage>().TurnOn();

                        dig_station.GetComponent<UpgradeBtn>().TurnOff();

                        // Show2 moves PurpBig to its lower height on the storage page, whereas
                        // page 3 uses Show.
                        PurpBig.GetComponent<TopBarMove>().Show2();
                        YellowBig.GetComponent<TopBarMove>().Show();
                        YellowSmall.GetComponent<TopBarMove>().Hide();

                        PurpBig.GetComponent<NumContainerController>().Render = true;
                        YellowBig.GetComponent<NumContainerController>().Render = true;
                        YellowSmall.GetComponent<NumContainerController>().Render = false;
                    }
                    if (transform.parent.transform.position.x - Target2.x > -0.2f && transform.parent.transform.position.x - Target2.x < 0.2f)
                    {
                        transform.parent.transform.DOMove(Target2, 1f);
                        Position = 2;
                    }
                    break;

                case 3:
                    // Example: a release at 1.2 gives 1.2 - 1.55 = -0.35, below -0.2, so the
                    // parent goes to page 2 and DataCenter is turned off. Any offset above -0.2,
                    // including a drag further right, snaps back to Target3.
                    if (transform.parent.transform.position.x - Target3.x < -0.2f)
                    {
                        transform.parent.transform.DOMove(Target2, 1f);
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
                    if (transform.parent.transform.position.x - Target3.x > -0.2f)
                    {
                        transform.parent.transform.DOMove(Target3, 1f);
                        Position = 3;
                    }
                    break;
            }
        }
    }


}

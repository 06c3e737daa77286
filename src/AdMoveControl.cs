/*
 * Runs a rewarded-video flow that unlocks a hint. ShowVideo disables the buttons, tints the icons
 * and shows a loading block. A coroutine then polls the ad once a second and shows it as soon as
 * it is loaded, or gives up after five waits with a message window and restores the buttons. When
 * offline it shows the message right away and stops. Ad events subscribed in Start re-enable the
 * buttons when the ad opens, request the next video on close and open the next hint on reward. The
 * loading block and message window are built once under the object tagged MainCanvas and then
 * reused.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AdMoveControl : MonoBehaviour
{
    /// <summary>
    /// Made non-interactable while an ad is pending and interactable again when it opens, times out
    /// or the device is offline.
    /// </summary>
    public Button[] buttons;

    public GameObject loadingBlockPrefab;
    public GameObject messageWindowPrefab;

    public HintManager hintManager;

    private GameObject loadingBlock;
    private GameObject messageWindow;

    /// <summary>
    /// While the buttons are disabled these images take the tint color, and they go back to white
    /// when the buttons are re-enabled.
    /// </summary>
    public Image[] Icos;
    public Color color;

    void Start()
    {
        // Handlers attach to the shared rewarded-video object and must be removed in OnDestroy, or
        // the object keeps calling into this destroyed component.
        AdMove.ins.rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        AdMove.ins.rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        AdMove.ins.rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        AdMove.ins.rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        AdMove.ins.rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
    }

    public void ShowVideo()
    {
        ButtonState(false);
        StartCoroutine(_ShowVideo());
        Debug.Log("Show");
    }
    /// <summary>
    /// Checks IsLoaded before the first wait and after each one-second wait. countDown reaches 5
    /// after about five seconds, so the ad gets up to six checks before the timeout branch runs.
    /// </summary>
    IEnumerator _ShowVideo()
    {
        BlockState(true);
        // When offline, this shows the message and re-enables the buttons, and the wait loop below
        // is skipped.
        yield return ConnectCheck();
        // ConnectCheck cannot end this coroutine itself, so reachability is read again here to
        // stop after the offline message.
        if (Application.internetReachability == NetworkReachability.NotReachable)
            yield break;

        int countDown = 0;
        while (true)
        {
            if (AdMove.ins.rewardBasedVideo.IsLoaded())
            {
                Debug.Log("IsLoaded");
                AdMove.ins.rewardBasedVideo.Show();
                BlockState(false);
                break;

            }
            countDown++;
            yield return new WaitForSeconds(1);
            Debug.LogWarning(countDown);

            // Checked after the wait and before the timeout test, so an ad that loads during the
            // fifth second is still shown instead of the message.
            if (AdMove.ins.rewardBasedVideo.IsLoaded())
            {
                Debug.Log("IsLoaded");
                AdMove.ins.rewardBasedVideo.Show();
                BlockState(false);
                break;
            }

            if (countDown >= 5)
            {
                Debug.Log("GetNew");
                MessageState(true);
                BlockState(false);
                ButtonState(true);
                break;
            }
        }
    }

    /// <summary>
    /// The UI is reset here only when offline, and the method always yields exactly one frame.
    /// </summary>
    IEnumerator ConnectCheck()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            MessageState(true);
            BlockState(false);
            ButtonState(true);
        }
        yield return null;
    }

    /// <summary>
    /// The block is instantiated once at the canvas position with local scale forced to one, and
    /// later calls just toggle it. Hiding it before it exists does nothing.
    /// </summary>
    void BlockState(bool isShow)
    {
        if (isShow)
        {
            if (!loadingBlock)
            {
                var parent = GameObject.FindWithTag("MainCanvas").transform;
                loadingBlock = Instantiate(loadingBlockPrefab, parent.position, Quaternion.identity, parent);
                loadingBlock.transform.localScale = Vector3.one;
                loadingBlock.SetActive(true);
            }
            else
            {
                loadingBlock.SetActive(true);
            }
        }
        else
        {
            if (loadingBlock)
            {
                loadingBlock.SetActive(false);
            }
        }
    }

    void ButtonState(bool isActive)
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            if (isActive)
            {
                buttons[i].interactable = true;
            }
            else
            {
                buttons[i].interactable = false;
            }
        }

        for (int i = 0; i < Icos.Length; i++)
        {
            if (isActive)
            {
                Icos[i].color = Color.white;
            }
            else
            {
                Icos[i].color = color;
            }
        }
    }

    /// <summary>
    /// Follows the same create-once, then toggle pattern as BlockState. Within this class it is
    /// only ever shown.
    /// </summary>
    void MessageState(bool isShow)
    {
        if (isShow)
        {
            if (!messageWindow)
            {
                var parent = GameObject.FindWithTag("MainCanvas").transform;
                messageWindow = Instantiate(messageWindowPrefab, parent.position, Quaternion.identity, parent);
                messageWindow.transform.localScale = Vector3.one;
                messageWindow.SetActive(true);
            }
            else
            {
                messageWindow.SetActive(true);
            }
        }
        else
        {
            if (messageWindow)
            {
                messageWindow.SetActive(false);
            }
        }
    }

    public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
    {
        Debug.Log("HandleRewardBasedVideoOpened");

        // The buttons are restored when the ad opens, so they are usable again whether or not a
        // reward follows.
        ButtonState(true);
    }

    public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
    {
        Debug.Log("HandleRewardBasedVideoStarted");

    }
    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        // Requests a new video as soon as one closes, so IsLoaded can already be true on the next
        // ShowVideo.
        AdMove.ins.RequestRewardedVideo();
        Debug.Log("HandleRewardBasedVideoClosed");
    }

    public void HandleRewardBasedVideoRewarded(object sender, GoogleMobileAds.Api.Reward args)
    {
        Debug.Log("HandleRewardBasedVideoRewarded");
        // The hint manager is activated first so the hint objects it shows are visible. The bounds
        // check keeps hintCount from indexing past keys once every hint is open.
        hintManager.gameObject.SetActive(true);

        if (hintManager.hintCount < hintManager.keys.Length)
            hintManager.OpenHint(hintManager.keys[hintManager.hintCount]);

    }

    public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
    {
        Debug.Log("HandleRewardBasedVideoLeftApplication");
    }

    void OnDestroy()
    {
        AdMove.ins.rewardBasedVideo.OnAdOpening -= HandleRewardBasedVideoOpened;
        AdMove.ins.rewardBasedVideo.OnAdStarted -= HandleRewardBasedVideoStarted;
        AdMove.ins.rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        AdMove.ins.rewardBasedVideo.OnAdClosed -= HandleRewardBasedVideoClosed;
        AdMove.ins.rewardBasedVideo.OnAdLeavingApplication -= HandleRewardBasedVideoLeftApplication;
    }

}

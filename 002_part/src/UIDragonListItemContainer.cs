/*
 * A scroll-list slot that hosts a reusable content object. Show reparents the content under the
 * slot's holder at a fixed offset and unit scale, then activates the holder. Hide moves the
 * content out to the scroll list's parent only while this slot still owns it, then deactivates the
 * holder. OnEnable reports the slot index through EnableDelegate.
 */
using System;
using UnityEngine;

public class UIDragonListItemContainer : UIListItemContainer, IItemContainer
{
    [SerializeField] private GameObject content;
    [SerializeField] private Vector3 offset = new Vector3(0, 0, -0.45f);

    public event Action<int> EnableDelegate;

    public GameObject GameObject
    {
        get { return this.gameObject; }
    }

    public IItemContent Content
    {
        get; private set;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        if (EnableDelegate != null)
        {
            EnableDelegate(Index);
        }
    }

    public virtual void Show(IItemContent content)
    {
        Content = content;
        Content.GameObject.transform.parent = this.content.transform;
        Content.GameObject.transform.localPosition = offset;
        Content.GameObject.transform.localScale = Vector3.one;
        this.content.SetActive(true);
        ScanChildren();
    }

    public void Hide()
    {
        // The parent check keeps this slot from pulling away content that another slot has already
        // taken.
        if (Content != null && Content.GameObject.transform.parent == this.content.transform)
        {
            Content.GameObject.transform.parent = GetScrollList().transform.parent;
        }
        Content = null;
        this.content.SetActive(false);
        ScanChildren();
    }
}

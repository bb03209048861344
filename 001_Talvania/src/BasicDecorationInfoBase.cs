/*
 * Abstract element base holding a decoration's cost and sell amounts, which only subclasses can
 * set.
 */
using UnityEngine;

public abstract class BasicDecorationInfoBase : BasicElementInfo
{
    public ResourceAmount Cost { get; protected set; }
    public ResourceAmount Sell { get; protected set; }

    protected BasicDecorationInfoBase()
        : base()
    {
    }
}

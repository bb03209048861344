using UnityEngine;

public class GoblinSiloProjectile : Projectile {
    /// <summary>
    /// Waypoint the projectile flies toward: first the raised arc apex, then the real destination.
    /// </summary>
    private Vector3 endPosCurve;

    public GoblinSiloProjectile () {
    }

    private void OnTriggerEnter(Collider other) {
        AttackableElement damagedElement = other.GetComponent<AttackableElement>();
        // Hitting any element of the victim's faction counts as arrival, not only the victim
        // itself.
        if (damagedElement != null && damagedElement.Faction == Victim.Faction) {
            this.OnReachedDestination();
        } 
    }

    public override void Shoot(Vector3 _startPos, IAttackableElement _victim, DataForReceivingAttack _targetData) {
        base.Shoot(_startPos, _victim, _targetData);
        this.SetCurve(_startPos);
    }

    private void SetCurve(Vector3 startPos) {
        // Halfway point between start and destination, later lifted to height 60 to form the arc's
        // apex.
        this.endPosCurve = Vector3.Slerp(startPos, this.DestinationPoint, 0.5f);
        this.endPosCurve.y = 60f;
    }

    protected override void Move(float distToEndPos, float deltaMoveSize) {
        float num = Vector3.Distance(this.MyTransform.position, this.endPosCurve);
        // A y of 60 marks the apex leg, so the target switches to the destination once the apex is
        // within one step.
        if (num < deltaMoveSize && this.endPosCurve.y == 60f) {
            this.endPosCurve = this.DestinationPoint;
            num = Vector3.Distance(this.MyTransform.position, this.endPosCurve);
        }
        // Moves exactly deltaMoveSize toward the waypoint; e.g. num 10 and delta 2 covers one
        // fifth of the gap.
        this.MyTransform.position += (this.endPosCurve - this.MyTransform.position) / num * deltaMoveSize;
        this.MyTransform.LookAt(this.endPosCurve);
    }
}

using UnityEngine;

/// <summary>
/// Barrier that shields nearby buildings from projectiles. It absorbs hits on their behalf and
/// redirects incoming shots to the surface of its dome.
/// </summary>
public class AttackableDragonBarrier : DragonAttackableBoosterBuilding, IShieldForBuilding
{
    [SerializeField]
    private float heightShieldInTiles = 2;

    public override int Subtype { get { return (int)BuildingSubtype.DRAGONSITE_BARRIER; } }

    /// <summary>
    /// The barrier's health is its boost magnitude, so that one level setting sets how much it can
    /// absorb.
    /// </summary>
    public override int MaxHealth { get { return BoosterBuildingBasicInfo.BoostMagnitude; } }

    /// <summary>
    /// Returns the first point where the segment from attacker to target enters the shield.
    /// Example: center at the origin, rX=rZ=4, rY=2, attacker (8,0,0), target (0,0,0) gives m=4,
    /// n=-8, q=3, discriminant 16, t=0.5, and the impact is (4,0,0).
    /// </summary>
    public Vector3 GetIntersectionShieldPosition(Vector3 targetPosition, Vector3 attackerPosition)
    {
        // shield ellipsoid equation: ((p.x-c.x)/r.x)^2+((p.y-c.y)/r.y)^2+((p.z-c.z)/r.z)^2=1. 
        // c= shield ellipsoid center position. r=shield ellipsoid radii. p=ellipsoid surface point
        // attackerLineEquation: p=attackerPosition+ t*(targetPosition-attackerPosition).
        //
        // By replacing p in the ellipsoid equation with the line equation, and solving the quadratic equation, 
        // attacker impact can be found.
        //
        // shield ellipsoid equation in quadratic form: ax^2+by^2+cz^2+dxy+exz+fyz+gx+hy+iz+j=0.
        // attacker impact equation in quadratic form: at^2+bt+c=0
        //
        // Solves a quadratic equation at^2+bt+c=0 for "t" and sets attackerImpactPosition on the shield surface.
        // If roots of the equation are complex keeps current targetPosition.
        // In other cases instintesects a parametric equation with the ellipse equation

        float x = targetPosition.x - attackerPosition.x; // line path X component
        float y = targetPosition.y - attackerPosition.y; // line path Y component
        float z = targetPosition.z - attackerPosition.z; // line path Z component

        Vector3 p = attackerPosition;
        Vector3 c = transform.position; // Center of the ellipse
        // The ellipsoid is centered at ground level, so only its upper half rises above the floor
        // as a dome of height rY.
        c.y = 0; // Set the ellipse at the ground level


        float shieldRadiusXZ = TownManager.Instance.ConvertTilesToWorldUnits(BasicDefensiveBuildingInfo.EffectRadiusInTiles);
        // The height is cast to whole tiles before conversion, so 2.5 converts as 2.
        float shieldRadiusY = TownManager.Instance.ConvertTilesToWorldUnits((int)heightShieldInTiles);
 
        
        Vector3 r = new Vector3(shieldRadiusXZ, shieldRadiusY, shieldRadiusXZ); // X radius // Y radius // Z radius

        // m, n and q are the a, b and c coefficients of at^2+bt+c=0, built from the direction
        // (x,y,z) and the attacker's offset from the center.
        float m = ((x / r.x) * (x / r.x)) + ((y / r.y) * (y / r.y)) + ((z / r.z) * (z / r.z));
        float n = (2 * x * (p.x - c.x) / (r.x * r.x)) + (2 * y * (p.y - c.y) / (r.y * r.y)) + (2 * z * (p.z - c.z) / (r.z * r.z));
        // q is negative when the attacker starts inside the shield.
        float q = (((p.x - c.x) / r.x) * ((p.x - c.x) / r.x)) + (((p.y - c.y) / r.y) * ((p.y - c.y) / r.y)) + (((p.z - c.z) / r.z) * ((p.z - c.z) / r.z)) - 1;
        

        float equationNoSolutionFlag = ((n * n) - 4 * m * q);

        if (equationNoSolutionFlag >= 0)
        {
            // This takes the smaller root, which is the point where the line enters the shield,
            // not where it leaves.
            float t = (-n - Mathf.Sqrt(equationNoSolutionFlag)) / (2 * m);
            Vector3 attackerImpactPosition = new Vector3(p.x + (t * x), p.y + (t * y), p.z + (t * z));
            return attackerImpactPosition;
        }
        else
            return targetPosition;//Is like attacker never hit the shield

    }




    /// <summary>
    /// Only non-melee attackers are affected by this shield.
    /// </summary>
    public bool HasEffectForAttacker(IDamageProducer attacker)
    {
        return !AttackableElementTypeUtils.IsDamageProducerOfTroopType(attacker, TroopType.MELEE);
    }

 
    /// <summary>
    /// Damage absorbed for a shielded building is taken from the barrier's own health.
    /// </summary>
    public void AbsorbDamage(int amount, IDamageProducer attacker)
    {
        TakeDamage(amount, attacker);
    }

    public void AbsorbDisability(float duration)
    {
        StatusModifiers.Disable(duration);
    }

    /// <summary>
    /// Other shield buildings are excluded, so barriers never shield each other.
    /// </summary>
    protected override bool CanBoostBuilding(AttackableBuildingBase posibleTarget)
    {
        return base.CanBoostBuilding(posibleTarget) && !(posibleTarget is IShieldForBuilding);
    }

    public override DataForReceivingAttack GetDataForReceivingAttack(IDamageProducer currentAttacker)
    {
        DataForReceivingAttack data = base.GetDataForReceivingAttack(currentAttacker);
        // A disabled barrier returns the base data, so projectiles fly to their real target.
        if (!StatusModifiers.IsDisabled)
        {
            //By default all damage in range is received
            data.impactType = ImpactType.SPLASH;
            //Sets a new projectile direction if barrier is not disabled
            data.targetPositionForProjectiles = GetIntersectionShieldPosition(MyTransform.position, currentAttacker.Position);
        }
        return data;
    }

    protected override void AddModifierToBuilding(AttackableBuildingBase building)
    {
        building.StatusModifierList.AddShield(this);
    }

    protected override void RemoveModifierFromBuilding(AttackableBuildingBase building)
    {
        building.StatusModifierList.RemoveShield(this);
    }
}

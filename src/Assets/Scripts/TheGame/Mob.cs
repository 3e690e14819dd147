using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using Random = UnityEngine.Random;

public class Mob : CorridorCollidable
{
    public tk2dSprite mySprite;
    public MobTemplate template;
    public float StartHP;
    public float CurrentHP;
    public bool IsWanderer;
    public float WanderSpeed = 0.6f;
    public Enchant MyEnchant;
    public List<AttackEvents> history = new List<AttackEvents>();

    private float attackTimer;
    private int mobHits;
    private int damagingMobHits;
    private float burnTime;
    private float burnTick;
    private float shockTime;
    private float freezeTime;
    private bool permaslowed;

    public void Init(MobTemplate template)
    {
        this.template = template;
        mySprite.SetSprite(template.SpriteName);
        StartHP = template.MobHealth * Filter.Get().MobStartHealthMod();
        ThePlayer.Get().SetLibraryEntryDiscovered(template.MobName);

        List<EnchantType> enchants = new List<EnchantType>();
        foreach (EnchantType enchantType in Enum.GetValues(typeof(EnchantType)))
        {
            if (Filter.Get().HasMonstersEnchantedWith(enchantType))
            {
                enchants.Add(enchantType);
            }
        }
        if (enchants.Count > 0)
        {
            EnchantType chosen = enchants[Random.Range(0, enchants.Count)];
            MyEnchant = Instantiate(PrefabManager.Get().EnchantIndicator);
            MyEnchant.transform.parent = transform;
            MyEnchant.transform.localPosition = new Vector3(0, 0.5f, -0.1f);
            MyEnchant.GoWith(chosen);
            ThePlayer.Get().SetLibraryEntryDiscovered(chosen + " Enchantment");
            if (chosen == EnchantType.Life)
            {
                StartHP *= 1.5f;
            }
        }
        CurrentHP = StartHP;
    }

    public override void SetEngaged()
    {
        base.SetEngaged();
        if (!ThePlayer.Get().HasDoneTutorial(2))
        {
            Instantiate(PrefabManager.Get().TutorialPrefabs[1]);
        }
        else if (template.IsBoss && !ThePlayer.Get().HasDoneTutorial(5))
        {
            Instantiate(PrefabManager.Get().TutorialPrefabs[4]);
        }
    }

    protected override void Update()
    {
        base.Update();
        InteractionController controller = InteractionController.Get();
        if (Handled || controller.ActionPause || controller.dead)
        {
            return;
        }

        UpdateStatus();
        if (Handled)
        {
            return;
        }

        if (IsWanderer && !IsEngaged)
        {
            transform.Translate(-WanderSpeed * Time.deltaTime, 0, 0);
        }

        if (!IsEngaged || freezeTime > 0)
        {
            return;
        }
        attackTimer += Time.deltaTime;
        float interval = template.AttackInterval / Filter.Get().EnemyAttackSpeed();
        if (permaslowed)
        {
            interval *= 1.5f;
        }
        if (attackTimer >= interval)
        {
            attackTimer = 0;
            StartCoroutine(DoAttack());
        }
    }

    private void UpdateStatus()
    {
        if (burnTime > 0)
        {
            burnTime -= Time.deltaTime;
            burnTick += Time.deltaTime;
            if (burnTick >= 1f)
            {
                burnTick = 0;
                if (Filter.Get().AllowBurnDOT())
                {
                    int burnDamage = Mathf.Max(1, Mathf.RoundToInt(StartHP * 0.03f * (1 - template.FireResist)));
                    if (TakeDamage(AttackSource.Fireball, burnDamage, 0, 1))
                    {
                        InteractionController.Get().NotifyComponentComplete(this);
                        return;
                    }
                }
            }
        }
        shockTime = Mathf.Max(0, shockTime - Time.deltaTime);
        freezeTime = Mathf.Max(0, freezeTime - Time.deltaTime);

        Color tint = Color.white;
        if (shockTime > 0)
        {
            tint = Helpers.GetColorForElement(Element.Electric);
        }
        if (burnTime > 0)
        {
            tint = Helpers.GetColorForElement(Element.Fire);
        }
        if (freezeTime > 0)
        {
            tint = Helpers.GetColorForElement(Element.Ice);
        }
        mySprite.color = tint.WithA(mySprite.color.a);
    }

    private IEnumerator DoAttack()
    {
        ParabolicMovement shot = Instantiate(PrefabManager.Get().EnemyProjectile);
        shot.transform.position = (mySprite.transform.position + new Vector3(0, 0.4f, 0)).FurtherForwardBy(0.1f);
        shot.Target = InteractionController.Get().CharacterParent.position;
        shot.GetComponentInChildren<Projectile>().MobType = this;
        shot.DoAnimation(template, this);
        iTween.PunchScale(mySprite.gameObject, iTween.Hash("amount", new Vector3(0.2f, 0.2f, 0f), "time", 0.9f));

        yield return new WaitForSeconds(0.9f);
        if (Handled)
        {
            yield break;
        }
        mobHits++;
        float damage = template.AttackDamage * Filter.Get().MobHitDamageMod();
        if (MyEnchant != null && MyEnchant.MyEnchantType == EnchantType.Power)
        {
            damage *= 1.5f;
        }
        if (InteractionController.Get().TheShield.Current < damage)
        {
            damagingMobHits++;
        }
    }

    public bool Hit(Attack attack)
    {
        if (Handled)
        {
            return false;
        }

        bool melee = attack.AttackType == AttackSource.Sword || attack.AttackType == AttackSource.Staff;
        bool magical = attack.AttackType == AttackSource.Staff || attack.AttackType == AttackSource.StaffTile || attack.AttackType == AttackSource.Fireball;
        float damage = attack.PresetDamage;
        if (melee)
        {
            Attack roll = new Attack(attack.AttackType == AttackSource.Sword ? AttackSource.SwordTile : AttackSource.StaffTile);
            roll.length = attack.length;
            roll.TileMultiplier = attack.TileMultiplier;
            damage = Filter.Get().RollAttackDamage(roll);

            float critChance = attack.AttackType == AttackSource.Sword ? Filter.Get().SwordCriticalChance() : Filter.Get().StaffCriticalChance();
            if (shockTime > 0 && Filter.Get().ShockBonusCrit())
            {
                critChance += 10;
            }
            if (Random.Range(0f, 100f) < critChance)
            {
                damage *= 2;
                TextMeshPro critText = Instantiate(PrefabManager.Get().GenericSmallNotifier);
                critText.text = "Critical!";
                critText.transform.position = (transform.position + new Vector3(0, 1f, 0)).OnLayer(Layers.CorridorNotifications);
            }
        }

        if (magical)
        {
            damage *= Filter.Get().GlobalMagicMod();
            damage *= 1 - (attack.AttackType == AttackSource.Fireball ? template.FireResist : template.MagicResist);
        }
        else
        {
            damage *= 1 - template.PhysicalResist;
        }
        if (MyEnchant != null && (MyEnchant.MyEnchantType == EnchantType.Iron && !magical || MyEnchant.MyEnchantType == EnchantType.Magic && magical))
        {
            damage *= 0.5f;
        }
        if (shockTime > 0)
        {
            damage *= 1.3f;
        }

        Jukebox.Get().Play("MobHit");
        if (!TakeDamage(attack.AttackType, (int)damage, attack.length, attack.TileMultiplier))
        {
            return false;
        }
        if (!melee)
        {
            InteractionController.Get().NotifyComponentComplete(this);
        }
        return true;
    }

    private bool TakeDamage(AttackSource source, int damage, int length, int multiplier)
    {
        history.Add(new AttackEvents()
        {
            source = source,
            TileLength = length,
            TileMulti = multiplier,
            Damage = damage,
            WasFrozen = freezeTime > 0,
            WasBurning = burnTime > 0,
            WasShocked = shockTime > 0
        });
        CurrentHP -= damage;
        if (CurrentHP > 0)
        {
            iTween.PunchScale(mySprite.gameObject, iTween.Hash("amount", new Vector3(0.3f, 0.3f, 0f), "time", 0.25f));
            return false;
        }
        Die();
        return true;
    }

    private void Die()
    {
        Handled = true;
        CurrentHP = 0;
        GetComponent<Collider>().enabled = false;

        QuestObserver.Get().NotifyMobKill(new MobKilledData()
        {
            MobName = template.MobName,
            history = history,
            MobHits = mobHits,
            DamagingMobHits = damagingMobHits,
            WasFrozen = freezeTime > 0,
            WasShocked = shockTime > 0,
            WasBurning = burnTime > 0,
            WasEnchanted = MyEnchant != null,
            KillTime = TimeEngaged
        });

        if (MyEnchant != null)
        {
            Destroy(MyEnchant.gameObject);
        }
        mySprite.color = Color.white.WithA(mySprite.color.a);
        Jukebox.Get().Play("MobDeath");
        Fricter.Get().RequestFriction(Fricter.Get().MobHitCurve, 0.3f, JuicePriority.Important);
        iTween.PunchScale(mySprite.gameObject, iTween.Hash("amount", new Vector3(0.6f, 0.6f, 0f), "time", 0.3f, "oncomplete", "DeathAnimComplete", "oncompletetarget", gameObject));

        if (template.IsBoss || Random.Range(1, 101) > 75)
        {
            DropLoot();
        }
    }

    public void DeathAnimComplete()
    {
        mySprite.SetSprite(template.DeadSpriteName);
    }

    public void Burnt(float time)
    {
        if (Handled)
        {
            return;
        }
        NotifyStatus(false, false, true);
        burnTime = Mathf.Max(burnTime, time);
    }

    public void Shocked(float time)
    {
        if (Handled)
        {
            return;
        }
        NotifyStatus(false, true, false);
        shockTime = Mathf.Max(shockTime, time * (1 - template.ElectricResist));
    }

    public void Frozen(float time)
    {
        if (Handled)
        {
            return;
        }
        NotifyStatus(true, false, false);
        freezeTime = Mathf.Max(freezeTime, time * (1 - template.FreezeResist));
        permaslowed = permaslowed || Filter.Get().FreezeShouldPermaslow();
    }

    private void NotifyStatus(bool frozen, bool shocked, bool burning)
    {
        QuestObserver.Get().NotifyMobStatusChange(new MobStatusChangeData()
        {
            TheMob = this,
            WasFrozen = frozen,
            WasShocked = shocked,
            WasBurning = burning,
            AlreadyFrozen = freezeTime > 0,
            AlreadyShocked = shockTime > 0,
            AlreadyBurning = burnTime > 0
        });
    }
}

/*
 * Holds one player's saved game state and the rules that read and change it. Initialize sets a new
 * game's defaults. Each timing check pairs with a Take or Play method that stamps the current
 * time, so the check turns true again only after the shop's wait has passed. Lookups join the
 * saved IDs to the Google2u table singletons. ResumeTableItems uses LastDateTime, set by
 * UpdateLastDateTime, to restock TableData for the time the game was closed.
 */
using Google2u;
using IgaworksUnityAOS;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using Utilities;

public class SaveData
{
    public int ShopID = 1;

    public long Money;

    public int Dia;

    public int EventTicket;

    public int AppealPoint;

    /// <summary>
    /// AddAppealPoint derives this from AppealPoint; it also serves as the level ID for
    /// CurrentLevel and as the illust ID for the current level's illust.
    /// </summary>
    public int AppealLevel = 1;

    public string UserName = string.Empty;

    /// <summary>
    /// Lowest AppealLevel at which CanAppReviewLevel may next return true.
    /// </summary>
    public int NextReviewAppealLevel = 4;

    /// <summary>
    /// ResumeTableItems measures offline time from this and skips restocking while it is
    /// DateTime.MinValue.
    /// </summary>
    public DateTime LastDateTime = DateTime.MinValue;

    public DateTime LastShareTime = DateTime.MinValue;

    public DateTime LastMovieEventTime = DateTime.MinValue;

    public DateTime LastMovieVibeTime = DateTime.MinValue;

    public DateTime LastCustomerEventTime = DateTime.MinValue;

    public List<UnlockIllust> UnlockIllusts = new List<UnlockIllust>();

    public List<UnlockCustomer> UnlockCustomers = new List<UnlockCustomer>();

    public List<ProductLevel> ProductLevels = new List<ProductLevel>();

    /// <summary>
    /// Item IDs the player may see; Initialize seeds item 1 and each purchase adds the next ID.
    /// </summary>
    public List<int> CanPurchaseItemIDs = new List<int>();

    public SystemData SystemData;

    public TableData TableData;

    public LineData LineData;

    public LoginData LoginData;

    public SaveData()
    {
        // SystemData is created only here, so later Initialize calls reset progress but keep its
        // generated IDs and creation date.
        this.SystemData = new SystemData();
        this.Initialize();
    }

    /// <summary>
    /// Resets progress to a new game: fresh table, line and login data, zero money, tickets and
    /// points, level 1, shop 1, one new illust, three starter products and item 1. Dia and UserName
    /// are left as they are, except that debug builds set large Dia and Money balances.
    /// </summary>
    public void Initialize()
    {
        this.TableData = new TableData();
        this.LineData = new LineData();
        this.LoginData = new LoginData();

        this.Money = 0L;
        this.ShopID = 1;

        this.EventTicket = 0;
        this.AppealPoint = 0;
        this.AppealLevel = 1;

        this.NextReviewAppealLevel = 4;

        this.LastDateTime = DateTime.Now;
        this.LastShareTime = DateTime.MinValue;
        // Backdating a day makes both movie bonuses available at once, since 24 hours exceeds
        // every span, while the customer event starts its full wait from now.
        this.LastMovieEventTime = DateTime.Now.AddDays(-1);
        this.LastMovieVibeTime = this.LastMovieEventTime;
        this.LastCustomerEventTime = DateTime.Now;

        this.UnlockIllusts.Clear();
        this.UnlockIllusts.Add(new UnlockIllust { IllustID = 1, Status = IllustState.New });
        this.UnlockCustomers.Clear();

        this.ProductLevels.Clear();
        this.ProductLevels.Add(new ProductLevel { ProductID = 1, Level = 1 });
        this.ProductLevels.Add(new ProductLevel { ProductID = 2, Level = 1 });
        this.ProductLevels.Add(new ProductLevel { ProductID = 12, Level = 1 });

        this.CanPurchaseItemIDs.Clear();
        this.CanPurchaseItemIDs.Add(1);

        if (Debug.isDebugBuild)
        {
            Dia = 999;
            Money = 9999999999L;
        }
    }

    /// <summary>
    /// Once per calendar day: true if never shared, or if the last share fell on a different local
    /// date. Example: shared at 23:50 and checked at 00:10 the next day gives true.
    /// </summary>
    public bool IsShareBonus()
    {
        if (this.LastShareTime != DateTime.MinValue)
        {
            return this.LastShareTime.Date != DateTime.Now.Date;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Stamping now makes IsShareBonus false for the rest of today; this method doesn't check
    /// IsShareBonus itself, so each call adds a ticket.
    /// </summary>
    public void TakeShareBonus()
    {
        this.LastShareTime = DateTime.Now;
        this.EventTicket++;
    }

    /// <summary>
    /// Blocked until the tutorial reports finished, then true once the hours since
    /// LastMovieEventTime reach the shop's span: 4 for shop 3, 2 for shop 4, 8 otherwise. Example:
    /// shop 4, played 2.5 hours ago, 2.5 ≥ 2, true.
    /// </summary>
    public bool CanMovieEvent()
    {
        if (!TutorialManager.IsFinished())
        {
            return false;
        }

        TimeSpan ts = DateTime.Now - this.LastMovieEventTime;

        int span;
        switch (this.ShopID)
        {
            case 3:
                span = 4;
                break;
            case 4:
                span = 2;
                break;
            default:
                span = 8;
                break;
        }

        return ts.TotalHours >= span;
    }

    public void PlayMovieEvent()
    {
        this.LastMovieEventTime = DateTime.Now;
    }

    /// <summary>
    /// Same rule and spans as CanMovieEvent but timed from LastMovieVibeTime, so the two bonuses
    /// run on separate clocks.
    /// </summary>
    public bool CanMovieVibration()
    {
        if (!TutorialManager.IsFinished())
        {
            return false;
        }

        TimeSpan ts = DateTime.Now - this.LastMovieVibeTime;

        int span;
        switch (this.ShopID)
        {
            case 3:
                span = 4;
                break;
            case 4:
                span = 2;
                break;
            default:
                span = 8;
                break;
        }

        return ts.TotalHours >= span;
    }

    public void PlayMovieVibration()
    {
        this.LastMovieVibeTime = DateTime.Now;
    }

    /// <summary>
    /// Longer spans than the movie checks: 8 hours for shop 3, 6 for shop 4, 12 otherwise.
    /// </summary>
    public bool CanCustomerSpecialEvent()
    {
        if (!TutorialManager.IsFinished())
        {
            return false;
        }

        TimeSpan ts = DateTime.Now - this.LastCustomerEventTime;

        int span;
        switch (this.ShopID)
        {
            case 3:
                span = 8;
                break;
            case 4:
                span = 6;
                break;
            default:
                span = 12;
                break;
        }

        return ts.TotalHours >= span;
    }

    public void PlayCustomerSpecialEvent()
    {
        this.LastCustomerEventTime = DateTime.Now;
    }

    /// <summary>
    /// At level 3, In gives "in3", Out gives "out3" and any other state "animation_3".
    /// </summary>
    public string PlayerAnimation(RuiAnimeState state)
    {
        switch (state)
        {
            case RuiAnimeState.In:
                return "in" + this.CurrentLevel()._LevelID.ToString("D");

            case RuiAnimeState.Out:
                return "out" + this.CurrentLevel()._LevelID.ToString("D");

            default:
                return "animation_" + this.CurrentLevel()._LevelID.ToString("D");
        }
    }

    /// <summary>
    /// A true result moves the threshold to one above the current level, so it fires once per level
    /// reached. Example: threshold 4 and level 5 give true, and the threshold becomes 6.
    /// </summary>
    public bool CanAppReviewLevel()
    {
        if (PlayerPrefs.GetInt("PrefKey.Review", 0) == 1 &&
            PlayerPrefs.GetInt("PrefKey.Reviewed", 0) != 1 &&
            NextReviewAppealLevel <= AppealLevel)
        {
            NextReviewAppealLevel = AppealLevel + 1;

            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Buying item N unlocks item N+1 for CanShowItem, and item N itself is not added. The Contains
    /// check keeps duplicates out.
    /// </summary>
    public void PurchaseItem(ItemsRow item)
    {
        if (!this.CanPurchaseItemIDs.Contains(item._ItemID + 1))
        {
            this.CanPurchaseItemIDs.Add(item._ItemID + 1);
        }
    }

    public bool CanShowItem(ItemsRow item)
    {
        return this.CanPurchaseItemIDs.Contains(item._ItemID);
    }

    public LevelsRow CurrentLevel()
    {
        return Levels.Instance.Rows.Find(lv => lv._LevelID == this.AppealLevel);
    }

    public ShopsRow CurrentShop()
    {
        return Shops.Instance.Rows.Find(shop => shop._ShopID == this.ShopID);
    }

    public CustomersRow NowTableCustomer()
    {
        return Customers.Instance.Rows.Find(c => c._CustomerID == this.TableData.CustomerID);
    }

    /// <summary>
    /// Points only accumulate. The level becomes that of the last table row, in table order, whose
    /// threshold is at or below the total. Example: thresholds 0, 100 and 250 with a total of 120
    /// give the 100 row's level.
    /// </summary>
    public void AddAppealPoint(int point)
    {
        this.AppealPoint += point;
        LevelsRow level =
            Levels.Instance.Rows.FindLast(row => row._AppealPoint <= this.AppealPoint);
        this.AppealLevel = level._LevelID;
    }

    public void AddDia(int dia)
    {
        this.Dia += dia;
    }

    /// <summary>
    /// If the current level has no entry yet, one is added as Lock through UnlockIllust, which also
    /// sends that method's new-entry tracking events. The lookup is then repeated.
    /// </summary>
    public IllustsRow CurrentLevelIllust()
    {
        UnlockIllust unlockIllust =
        this.UnlockIllusts.Find(illust => illust.IllustID == this.AppealLevel);
        if (unlockIllust == null)
        {
            this.UnlockIllust(this.AppealLevel, IllustState.Lock);
            unlockIllust = this.UnlockIllusts.Find(illust => illust.IllustID == this.AppealLevel);
        }
        return Illusts.Instance.Rows.Find(illust => illust._IllustsID == unlockIllust.IllustID);
    }

    /// <summary>
    /// Scans every illust row without stopping early, and is true if any row's State reports New.
    /// </summary>
    public bool IsHoldNewIllust()
    {
        bool IsNewHave = false;

        Illusts.Instance.Rows.ForEach(row =>
        {
            if (row.State() == IllustState.New)
            {
                IsNewHave = true;
            }
        });
        return IsNewHave;
    }

    public void UnlockCurrentLevelIllust()
    {
        this.UnlockIllust(this.AppealLevel, IllustState.New);
    }

    /// <summary>
    /// Only a new entry triggers tracking: Adbrix events tagged with the current AppealLevel rather
    /// than illust_id, a milestone event for IDs 4, 21, 22 and 23, and a Unity Analytics event. An
    /// existing entry just takes the new status.
    /// </summary>
    public void UnlockIllust(int illust_id, IllustState status)
    {
        UnlockIllust unlockIllust = this.UnlockIllusts.Find(illust => illust.IllustID == illust_id);

        if (unlockIllust == null)
        {
            unlockIllust = new UnlockIllust();
            unlockIllust.IllustID = illust_id;
            unlockIllust.Status = status;
            this.UnlockIllusts.Add(unlockIllust);

            // 何かを達成した際にでも
            IgaworksUnityPluginAOS.Adbrix.retention("level_up", this.AppealLevel.ToString("D"));
            AdBrixPluginIOS.RetentionWithParam("level_up", this.AppealLevel.ToString("D"));

            // 新規出場などレアなエビデンスを送りたいタイミング
            IgaworksUnityPluginAOS.Adbrix.firstTimeExperience("level_up", this.AppealLevel.ToString("D"));
            AdBrixPluginIOS.FirstTimeExperienceWithParam("level_up", this.AppealLevel.ToString("D"));

            switch (unlockIllust.IllustID)
            {
                case 4:
                    IgaworksUnityPluginAOS.Adbrix.retention("level_4_complete");
                    AdBrixPluginIOS.Retention("level_4_complete");
                    break;
                case (int)SystemManager.SpecialEvent.TargetAmount_100000000:
                    IgaworksUnityPluginAOS.Adbrix.retention("success_100_millions");
                    AdBrixPluginIOS.Retention("success_100_millions");
                    break;
                case (int)SystemManager.SpecialEvent.TargetAmount_300000000:
                    IgaworksUnityPluginAOS.Adbrix.retention("success_300_millions");
                    AdBrixPluginIOS.Retention("success_300_millions");
                    break;
                case (int)SystemManager.SpecialEvent.Complete:
                    IgaworksUnityPluginAOS.Adbrix.retention("success_complete");
                    AdBrixPluginIOS.Retention("success_complete");
                    break;

                default:
                    // 何もしない
                    break;
            }

            Analytics.CustomEvent("UnlockIllust", new Dictionary<string, object>
        {
            { "current_level",  this.AppealLevel },
            { "unlcok_illust_id",  illust_id }
        });
        }
        else
        {
            unlockIllust.Status = status;
        }
    }

    public void UpdateLastDateTime()
    {
        LastDateTime = DateTime.Now;
    }

    public List<CustomersRow> EnableCustomers()
    {
        return Customers.Instance.Rows.FindAll(customer =>
        {
            return customer._Enable;
        });
    }

    public List<CustomersRow> AppearanceCustomers()
    {
        return EnableCustomers().FindAll(customer => customer.IsCustomerOn());
    }

    /// <summary>
    /// With a customer, keeps that customer's _MustProducts that have a ProductLevels entry, in the
    /// customer's order. Without one, returns every owned product ID in table order. The result can
    /// be empty.
    /// </summary>
    public List<int> EnableProductIDs(CustomersRow customer = null)
    {
        List<int> productIDs = new List<int>();

        if (customer != null)
        {
            productIDs =
            customer._MustProducts.FindAll(productID =>
             {
                 return this.ProductLevels.Find(productLevel => productLevel.ProductID == productID) != null;
             });
        }
        else
        {
            List<ProductsRow> products = Products.Instance.Rows.FindAll(product =>
            {
                return this.ProductLevels.Find(productLevel => productLevel.ProductID == product._ProductID) != null;
            });
            products.ForEach(product => productIDs.Add(product._ProductID));
        }
        return productIDs;
    }

    public List<ProductsRow> EnableNowCustomerProducts()
    {
        return this.EnableProducts(this.TableData.CustomerID);
    }

    /// <summary>
    /// If no customer row matches and the lookup yields null, this returns all owned products.
    /// </summary>
    public List<ProductsRow> EnableProducts(int customerID)
    {
        return this.EnableProducts
        (
            Customers.Instance.Rows.Find(f => f._CustomerID == customerID)
        );
    }

    /// <summary>
    /// Row-returning counterpart of EnableProductIDs: the customer branch maps each filtered ID
    /// back to its Products row.
    /// </summary>
    public List<ProductsRow> EnableProducts(CustomersRow customer = null)
    {
        List<ProductsRow> products = new List<ProductsRow>();
        if (customer != null)
        {
            this.EnableProductIDs(customer).ForEach(productID =>
            {
                products.Add(Products.Instance.Rows.Find(product => product._ProductID == productID));
            });
        }
        else
        {
            products =
            Products.Instance.Rows.FindAll(product =>
            {
                return this.ProductLevels.Find(productLevel => productLevel.ProductID == product._ProductID) != null;
            });
        }
        return products;
    }

    /// <summary>
    /// Catches the table up for time spent away. It doesn't reset LastDateTime itself, and it does
    /// nothing if LastDateTime was never set.
    /// </summary>
    public void ResumeTableItems()
    {
        if (this.LastDateTime == DateTime.MinValue)
        {
            // セーブのログアウトした時間情報がないので、放置商品購入処理は行わない
        }
        else
        {
            // 放置した時間を計測 
            TimeSpan ts = DateTime.Now - this.LastDateTime;
            float time = (float)ts.TotalSeconds;

            // 放置時間に応じてお客さん切り替えます
            float newTime = this.TableData.CustomerChangeTimeCount - time;
            // The customer timer is floored at 5 if it was already under 20, and at 20 otherwise.
            // Example: 180 with 200 seconds away gives 20; 12 with 100 seconds away gives 5.
            if (this.TableData.CustomerChangeTimeCount < 20f)
            {
                this.TableData.CustomerChangeTimeCount = newTime < 5f ? 5f : newTime;
            }
            else
            {
                this.TableData.CustomerChangeTimeCount = newTime < 20f ? 20f : newTime;
            }

            // ゲーム制限時間 - 商品がでてくるまでの時間
            float productCalcTime = 9.5f - this.TableData.ProductCallTimeCount;

            if (time >= productCalcTime)
            {
                // 出現してない棚を調べる
                List<int> temp = Enumerable.Range(0, this.CurrentShop()._TableSize).ToList();
                foreach (TableItem i in this.TableData.TableItems)
                {
                    temp.Remove(i.AreaIndex);
                }

                // さっきの時間引く
                time -= productCalcTime;

                // 出現してその余り時間に応じて商品を置きます
                int count = 1 + (int)(time / 9.5f);

                for (int i = 0; i < count; i++)
                {
                    // 商品がいっぱいです
                    if (this.CurrentShop()._TableSize <= this.TableData.TableItems.Count)
                    {
                        break;
                    }

                    int index = temp.First();
                    // Ordering by fresh GUIDs shuffles the current customer's available IDs, so
                    // the first one is a random pick.
                    int productID =
                        this.EnableProductIDs(this.NowTableCustomer()).OrderBy(f => Guid.NewGuid()).ToList()[0];

                    TableItem data = new TableItem();
                    data.AreaIndex = index;
                    data.ProductID = productID;
                    this.TableData.TableItems.Add(data);

                    temp.Remove(index);
                }

                // 出現してない商品の経過時間を更新
                this.TableData.ProductCallTimeCount = time % 9.5f;
            }
        }
    }
}

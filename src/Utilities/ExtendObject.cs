// UnityEngine系
using UnityEngine;
// System系
using System;
// Google2U
using Google2u;
// GUIコンポーネント
using UnityEngine.UI;
// シリアライズキット
using LitJson;
// WWWキット
using WWWKit;

namespace Utilities
{
    public static class ExtendObject
    {
        #region Layer

        /// <summary>
        /// レイヤー名を指定してレイヤー設定を変更
        /// </summary>
        /// <param name="self"></param>
        /// <param name="layerName"></param>
        public static void ChangeLayer(this GameObject self, string layerName)
        {
            // Sets this object's layer, then recurses into every child, so the whole hierarchy
            // below self ends up on the same layer.
            self.layer = LayerMask.NameToLayer(layerName);
            foreach (Transform child in self.transform)
            {
                ChangeLayer(child.gameObject, layerName);
            }
        }

        #endregion

        #region Image

        /// <summary>
        /// Downloads an image from url through a WWWClient tied to this Image, with a 120 second
        /// timeout. When the request is done, it builds a sprite that covers the whole texture with
        /// a centred pivot and then calls completion if one was given.
        /// </summary>
        public static void LoadingTexture(this Image self, string url, VoidDelegate completion = null)
        {
            WWWClient client = new WWWClient(self, url);
            client.Timeout = 120.0f;
            client.OnDone = www =>
            {
                self.sprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0.5f, 0.5f));

                if (completion != null) { completion(); }
            };
            client.Request();

        }

        /// <summary>
        /// Spriteをセットする
        /// </summary>
        /// <param name="self"></param>
        /// <param name="obj"></param>
        public static void SetSprite(this Image self, UnityEngine.Object obj)
        {
            // obj must be a Texture2D, because the as cast gives null for any other type.
            Texture2D texture = obj as Texture2D;
            self.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        }

        #endregion


        /// <summary>
        /// アイテムが無料であるかを返す
        /// true 無料
        /// false 有料
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static bool IsFree( this ItemsRow item )
        {
            return item._Type == (int)ItemType.Free;
        }
        
        /// <summary>
        /// プロダクトの現在のレベルを返す
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        public static int GetCurrentLevel( this ProductsRow product )
        {
            // A product with no saved entry reports level 0. LevelUp creates the entry at level 1.
            ProductLevel level = SystemManager.SaveData.ProductLevels.Find(obj => obj.ProductID == product._ProductID);
            return level == null ? 0 : level.Level;
        }

        /// <summary>
        /// プロダクトをレベルアップする
        /// </summary>
        /// <param name="product"></param>
        public static void LevelUp( this ProductsRow product)
        {
            ProductLevel level = SystemManager.SaveData.ProductLevels.Find(obj => obj.ProductID == product._ProductID);

            // The price is read before the level changes, so a purchase is charged at the current
            // level's price. A product at level 2 pays the level-2 row's price and moves to 3, and
            // an unowned product pays the level-1 price.
            SystemManager.SaveData.Money -= product.GetCurrentPurchasePrice();

            if ( level != null ) { level.Level++; }
            else { SystemManager.SaveData.ProductLevels.Add( new ProductLevel() {ProductID = product._ProductID, Level = 1} );}
        }
        /// <summary>
        /// プロダクトの現在の販売価格を返す
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        public static long GetCurrentSellingPrice( this ProductsRow product )
        {
            // Level 0 is looked up as level 1, so an unowned product shows level-1 prices. The
            // stored price is text and is parsed to a long.
            ProductGrowthRatesRow growthRate = ProductGrowthRates.Instance.Rows.Find(rate => rate._Product_ID == product._ProductID && rate._Level == (product.GetCurrentLevel() != 0 ? product.GetCurrentLevel() : 1));
            return long.Parse( growthRate._SellingPrice );
        }
        /// <summary>
        /// プロダクトの現在の購入価格を返す
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        public static long GetCurrentPurchasePrice( this ProductsRow product )
        {
            // Same row lookup as the selling price, reading the purchase-price column instead.
            ProductGrowthRatesRow growthRate = ProductGrowthRates.Instance.Rows.Find(rate => rate._Product_ID == product._ProductID && rate._Level == (product.GetCurrentLevel() != 0 ? product.GetCurrentLevel() : 1));
            return long.Parse( growthRate._PurchasePrice );
        }

        /// <summary>
        /// お客の必要プロダクトがすでに所持されているかチェック
        /// </summary>
        /// <param name="customer"></param>
        /// <returns></returns>
        public static bool IsCustomerOn(this CustomersRow customer)
        {
            // フラグ
            bool flg = true;

            // Returns true only if every product the customer requires has level 1 or more, and
            // the first unowned product ends the loop with false. A customer with no required
            // products returns true.
            foreach ( int productID in customer._MustProducts )
            {
                if ( Products.Instance.Rows.Find( product => product._ProductID == productID ).GetCurrentLevel() == 0 )
                {
                    flg = false;
                    break;
                }
            }
            return flg;
        }

        /// <summary>
        /// プロダクトの声の時間を返す
        /// </summary>
        /// <param name="customer"></param>
        /// <returns></returns>
        public static float ProductCallTime(this CustomersRow customer)
        {
            return customer._Enable ? 9.5f : 0.1f;
        }

        /// <summary>
        /// ひと段落つくまでの時間を返す
        /// </summary>
        /// <param name="customer"></param>
        /// <returns></returns>
        public static float CustomerChangeTime(this CustomersRow customer)
        {
            return customer._Enable ? 60 * 3f : 10f;
        }

        public static IllustState State(this IllustsRow illust)
        {
            // An illust with no unlock record in the save data is reported as Lock; otherwise the
            // saved status is returned unchanged.
            UnlockIllust unlock = SystemManager.SaveData.UnlockIllusts.Find(data => data.IllustID == illust._IllustsID);

            if (unlock != null)
            {
                return unlock.Status;
            }
            else
            {
                return IllustState.Lock;
            }
        }

        #region WebView

        /// <summary>
        /// 画面(area)上の位置とサイズからWebViewのインセットを求めて設定する
        /// top: areaの上端からの距離 / bottom: 下端の最低余白 / size: WebViewの幅と高さ
        /// </summary>
        /// <param name="webView"></param>
        /// <param name="area"></param>
        /// <param name="top"></param>
        /// <param name="bottom"></param>
        /// <param name="size"></param>
        public static void AutoWebViewInsets(this UniWebView webView, RectTransform area, int top, int bottom, Vector2 size)
        {
            // scale converts the area's layout units into screen pixels; an area of zero height
            // falls back to 1. Screen height 1920 and area height 960 give scale 2.
            float scale = area.rect.height > 0 ? UniWebViewHelper.screenHeight / area.rect.height : 1f;

            int insetTop = (int)(top * scale);
            // Centres the view horizontally. With screen width 1080, size.x 400 and scale 2, each
            // side gets (1080 - 800) / 2 = 140, and a view wider than the screen gets 0.
            int insetSide = Math.Max(0, (int)((UniWebViewHelper.screenWidth - size.x * scale) * 0.5f));
            // The bottom inset is the larger of the scaled minimum margin and the space left under
            // the view. With screen height 1920, top 100, size.y 600 and scale 2, insetTop is 200
            // and the space left is 1920 - 200 - 1200 = 520.
            int insetBottom = Math.Max((int)(bottom * scale), UniWebViewHelper.screenHeight - insetTop - (int)(size.y * scale));

            webView.insets = new UniWebViewEdgeInsets(insetTop, insetSide, insetBottom, insetSide);
        }

        #endregion
        
    }
}

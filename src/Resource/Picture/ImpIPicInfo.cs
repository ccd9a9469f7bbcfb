/*
 * Manages the picture list in the root resource info's PicInfo and returns ImpIPic wrappers that
 * share this object's package, owning part and root. New and copied entries get a generated unused
 * name before being added. Deletion removes an entry's package data before the entry itself. Index
 * lookup and deletion accept only items whose exact type is XmlPic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Packaging;

namespace Galsavo.Packaging.Hgs.Resource.Picture
{
    internal class ImpIPicInfo : XmlElementInterfaceBase<XmlPicInfo, XmlResourceInfo>, IPicInfo
    {
        #region  メンバ
        /// <summary>
        /// Counter format for generated names, giving "pic_0", "pic_1" and so on.
        /// </summary>
        private const string m_picNameFormat = "pic_{0}";
        #endregion

        #region  コンストラクタ

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public ImpIPicInfo(GalsavoPackage packEntry, PackagePart packagePart, XmlResourceInfo resourceInfo, XmlPicInfo pictureInfo)
        : base(packEntry, packagePart, resourceInfo, pictureInfo)
        {

        }
        #endregion

        #region IPicInfo メンバ

        /// <summary>
        /// 指定の画像を取得します。
        /// </summary>
        /// <param name="refName"></param>
        /// <returns></returns>
        public IPic GetPic(string refName)
        {

            // Only null is rejected; an unmatched name, including any other string, throws
            // ArgumentException after the whole list is searched.
            if (refName == null)
            {
                throw new ArgumentException("画像参照名はnullや空文字以外を指定する必要があります。", "refName");
            }
            foreach (var item in this.m_rootElement.PicInfo.PicList)
            {
                if (item.Name.Equals(refName))
                {
                    return new ImpIPic(this.m_packEntry, this.m_packagePart, this.m_rootElement, item);
                }
            }

            throw new ArgumentException("指定した参照名を持つ画像は存在しません。\nName : " + refName, "refName");

        }

        /// <summary>
        /// 画像情報をインデックスを指定して取得します。
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public IPic GetPicFromIndex(int index)
        {
            // An index outside the list throws ArgumentOutOfRangeException from the indexer.
            XmlPic item = this.m_rootElement.PicInfo.PicList[index];
            // Exact type comparison, so an item of a class derived from XmlPic is rejected with
            // ArgumentException.
            if (typeof(XmlPic) != item.GetType())
            {
                throw new ArgumentException("指定したインデックスは画像参照ではありません。\nIndex : " + index.ToString(), "index");
            }

            return new ImpIPic(this.m_packEntry, this.m_packagePart, this.m_rootElement, item);

        }

        /// <summary>
        /// 新規の画像情報を作成します。
        /// </summary>
        /// <returns></returns>
        public IPic CreatePic(string picturePath, string thumbPath)
        {
            XmlPic newPic = new XmlPic();
            newPic.Name = this.CreateName();
            ImpIPic ret = new ImpIPic(this.m_packEntry, this.m_packagePart, this.m_rootElement, newPic);
            ret.SetPicData(picturePath);
            // The entry is added to the list after the picture is stored. If SetPicData throws,
            // the list is left as it was.
            this.m_rootElement.PicInfo.PicList.Add(newPic);
            // A null or missing thumbPath leaves the new entry without a thumbnail, because
            // SetThumbnail returns silently.
            ret.SetThumbnail(thumbPath);
            this.Modified();
            return ret;
        }

        /// <summary>
        /// 指定の画像情報のコピーを作成します。
        /// </summary>
        /// <param name="refName"></param>
        /// <returns></returns>
        public IPic CopyPic(string refName)
        {
            // GetPic throws for an unknown name. Only the picture part is duplicated; the copy
            // gets no thumbnail or Extension, and its Source is null if CopyResource returns null.
            string reference = ((ImpIPic)this.GetPic(refName)).CopyResource();
            XmlPic newPic = new XmlPic();
            newPic.Source = reference;
            newPic.Name = this.CreateName();
            this.m_rootElement.PicInfo.PicList.Add(newPic);
            ImpIPic ret = new ImpIPic(this.m_packEntry, this.m_packagePart, this.m_rootElement, newPic);
            this.Modified();
            return ret;
        }

        /// <summary>
        /// 指定の画像情報を削除します。
        /// </summary>
        /// <param name="refName"></param>
        /// <returns></returns>
        public void DeletePic(string refName)
        {

            // Null and empty names are both rejected before searching.
            if (refName == null || refName.Length == 0)
            {
                throw new ArgumentException("画像参照名はnullや空文字以外を指定する必要があります。", "refName");
            }

            foreach (var item in this.m_rootElement.PicInfo.PicList)
            {
                if (typeof(XmlPic) != item.GetType())
                {
                    // Items whose type is not exactly XmlPic are skipped and cannot be deleted by
                    // name.
                    continue;
                }

                if (item.Name.Equals(refName))
                {
                    ImpIPic impIPic = new ImpIPic(m_packEntry, this.m_packagePart, this.m_rootElement, item);
                    // Package data goes first, while the entry's IDs can still find the parts.
                    impIPic.DeleteAllBinData();
                    // Safe inside foreach because the method returns before the enumerator moves
                    // on.
                    this.m_rootElement.PicInfo.PicList.Remove(item);
                    this.Modified();
                    return;
                }
            }

            throw new ArgumentException("指定した参照名を持つ画像は存在しません。\nName : " + refName, "refName");

        }

        /// <summary>
        /// 参照の数を取得します。
        /// </summary>
        public int PicCount
        {
            get { return this.m_rootElement.PicInfo.PicList.Count; }
        }
        #endregion


        /// <summary>
        /// 未使用の名前を生成します。
        /// </summary>
        /// <returns></returns>
        string CreateName()
        {
            // Counts from 0 until an unused name is found. With "pic_0" and "pic_1" present, it
            // returns "pic_2"; with only "pic_1", it returns "pic_0".
            bool cnt = true;
            int counter = 0;
            string newName = null;
            while (cnt)
            {
                newName = string.Format(m_picNameFormat, counter++);
                cnt = this.m_rootElement.PicInfo.PicList.Any(o => o.Name == newName);
            }
            return newName;
        }
    }
}

/*
 * Base for catalog data items. Each instance carries an id, a blueprint, part descriptions, a
 * caption, states and a picture source, and registers itself in a shared registry indexed by its
 * blueprint's catalog id. The constructors chain: a missing blueprint is fetched from
 * CatalogConfiguration by id, and a missing picture name is replaced by the id. Part descriptions
 * come from the item data registries, with a neutral placeholder when neither registry has the id.
 * Equality and hashing use DravarixId only.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Data.Description.Item;
using Dravarix.Base.Catalog.Data.Description.Part;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;
using Dravarix.Base.Utils.Registration;
using Dravarix.Base.Utils.Registration.Api;

namespace Dravarix.Base.Catalog.Infrastructure
{
    public abstract class BaseData : IBaseData, IPictured, IEquatable<IBaseData>
    {
        private static readonly Registry<string, BaseData> CatalogIdRegistry =
            new StringPropertyRegistry<BaseData>(baseData => baseData.Blueprint.CatalogId);

        public static IReadonlyRegistry<string, BaseData> ViaCatalogId => CatalogIdRegistry;

        /// <summary>
        /// Resolves the blueprint from the id; e.g. id "X" uses
        /// CatalogConfiguration.GetBlueprint("X") and a picture source generated from "X".
        /// </summary>
        protected BaseData(string dravarixId, string picName = null) : this(dravarixId,
            CatalogConfiguration.GetBlueprint(dravarixId), picName)
        {
        }

        protected BaseData(string dravarixId, Func<Bitmap> picFunc) : this(dravarixId,
            CatalogConfiguration.GetBlueprint(dravarixId), picFunc)
        {
        }

        protected BaseData(string dravarixId, IBlueprint blueprint, string picName = null) :
            this(dravarixId, blueprint, Picturing.GenerateGetPic(picName ?? dravarixId))
        {
        }

        protected BaseData(string dravarixId, IBlueprint blueprint, Func<Bitmap> picFunc)
        {
            Blueprint = blueprint;
            DravarixId = dravarixId;
            PartDescriptions = GetPartDescriptions(dravarixId);
            // The caption is the text of the first part description, or empty when the sequence is
            // empty.
            Caption = PartDescriptions.FirstOrDefault()?.ToString() ?? string.Empty;
            States = new StateSet();
            GetPic = picFunc;
            // Registration comes last because the registry key is read from Blueprint. Because it
            // runs in the base constructor, the object is already reachable through ViaCatalogId
            // before any derived constructor body has run.
            CatalogIdRegistry.Register(this);
        }
        
        protected BaseData(string dravarixId, string caption, string picName, IBlueprint identifier)
        {
            DravarixId = dravarixId ?? throw new ArgumentNullException(nameof(dravarixId));
            PartDescriptions = GetPartDescriptions(dravarixId);
            Caption = caption;
            States = new StateSet();
            // Unlike the other constructors, a null picture name gives the no-picture source
            // instead of one generated from the id.
            GetPic = picName == null
                ? Picturing.GetNoPic
                : Picturing.GenerateGetPic(picName);
            Blueprint = identifier;
            CatalogIdRegistry.Register(this);
        }

        public string DravarixId { get; }
        public IEnumerable<IPartDescription> PartDescriptions { get; }
        public virtual string Caption { get; }
        public StateSet States { get; }
        public Func<Bitmap> GetPic { get; }
        public IBlueprint Blueprint { get; }


        public override int GetHashCode()
        {
            return DravarixId?.GetHashCode() ?? 0;
        }

        protected bool Equals(BaseData other)
        {
            return DravarixId == other.DravarixId;
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Only other BaseData objects can be equal; Equals(IBaseData) also routes here.
            return obj is BaseData other && Equals(other);
        }

        public bool Equals(IBaseData other)
        {
            return Equals((object) other);
        }

        public override string ToString()
        {
            return DravarixId;
        }

        private IEnumerable<IPartDescription> GetPartDescriptions(string dravarixId)
        {
            // Item data is tried before length-based item data, so an id present in both
            // registries uses the item data descriptions.
            if (ItemDataRegistry.ViaDravarixId.TryGet(dravarixId, out var itemData))
            {
                return itemData.Descriptions;
            }

            if (LengthBasedItemDataRegistry.ViaDravarixId.TryGet(dravarixId, out var lengthBasedItemData))
            {
                return lengthBasedItemData.GenericDescriptions;
            }

            DravarixLog.Error($"Missing item description for {DravarixId}, using neutral one instead.");
            return new List<IPartDescription> {PartData.Missing};
        }
    }
}

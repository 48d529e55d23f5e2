/*
 * Maps a database element to the wrapper class and factory that represent it, and derives from
 * that mapping a query filter and a set of possible database types for each element interface.
 * Resolve first looks the element type up in a flat table. Only when the type is absent does it
 * walk a tree of conditional nodes, where the first child whose condition holds wins and otherwise
 * the node's own fallback is used. The static constructor runs once over both structures. For
 * every IElement-derived interface of each wrapper class, it records a filter for the elements
 * such a class could be built for, then narrows database types from those filters.
 * GetFilterForInterface and GetDatabaseTypesForInterface read these caches and fill in missing
 * interfaces lazily from their base interfaces.
 */
using Dravarix.Core.Utils;
namespace Dravarix.Core.Elements
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Aveva.Core.Database;
    using Aveva.Core.Database.Filters;
    using Dravarix.Base.Utils;
    using Dravarix.Base.Utils.App;
    using Dravarix.Core.Elements.Admin;
    using Dravarix.Core.Elements.Catalogue;
    using Dravarix.Core.Elements.Design;
    using Dravarix.Core.Elements.Design.Accommodation;
    using Dravarix.Core.Elements.Design.Cabling;
    using Dravarix.Core.Elements.Design.Equipment;
    using Dravarix.Core.Elements.Design.Supports;
    using Dravarix.Core.Elements.Design.Steelwork;
    using Dravarix.Core.Elements.Draft;
    using Dravarix.Core.Elements.Helper;
    using Dravarix.Core.Elements.Laser;
    using Dravarix.Core.Elements.Lexicon;
    using Dravarix.Core.Filters;

#pragma warning disable RCS1102 // Make class static.
    /// <summary>
    /// Field initializers run in textual order before the static constructor body, so
    /// SimpleWrappers and ComplexWrappers are fully built before the constructor walks them to fill
    /// the three interface caches.
    /// </summary>
    internal static class TypeHierarchy
#pragma warning restore RCS1102 // Make class static.
    {
        /// <summary>
        /// Pairs a wrapper class with the factory that builds an instance of it from a DbElement;
        /// the class is what interface discovery inspects, while the factory is what produces the
        /// object.
        /// </summary>
        internal sealed class ClassAndConstructor
        {
            public readonly Type WrapperClass;
            public readonly Func<DbElement, IElement> Constructor;

            /// <summary>
            /// Both arguments are required; a null for either throws ArgumentNullException, which
            /// during static initialisation would make the whole TypeHierarchy type unusable.
            /// </summary>
            public ClassAndConstructor(Type wrapperClass, Func<DbElement, IElement> constructor)
            {
                WrapperClass = wrapperClass ?? throw new ArgumentNullException(nameof(wrapperClass));
                Constructor = constructor ?? throw new ArgumentNullException(nameof(constructor));
            }
        }

        /// <summary>
        /// One node of the conditional tree, holding a condition, an ordered list of more specific
        /// child nodes and the wrapper used when no child applies.
        /// </summary>
        private sealed class ConditionalWrapper
        {
            public readonly BaseFilter Filter;
            public readonly ConditionalWrapper[] More;
            public readonly ClassAndConstructor Fallback;

            public ConditionalWrapper(BaseFilter filter, ClassAndConstructor fallback, params ConditionalWrapper[] more)
            {
                Filter = filter ?? throw new ArgumentNullException(nameof(filter));
                Fallback = fallback ?? throw new ArgumentNullException(nameof(fallback));
                // The params calls pass an empty array when no children are given, which makes the
                // node a leaf that returns its fallback whenever its own filter passes.
                More = more ?? throw new ArgumentNullException(nameof(more));
            }

            public bool Check(DbElement element)
            {
                return Filter.Valid(element);
            }

            /// <summary>
            /// Returns null when this node's filter rejects the element, which lets the parent move
            /// on to the next sibling. Otherwise the deepest matching descendant's fallback wins,
            /// and this node's fallback is used only when every child returns null.
            /// </summary>
            public ClassAndConstructor Resolve(DbElement dbElement)
            {
                if (!Check(dbElement))
                {
                    return null;
                }

                // Children are tried in declaration order and the first non-null answer stops the
                // search. Under the root, the TUBING node precedes the BRANCH-owner node, so a
                // TUBING owned by a BRANCH resolves to BranchTubing, not UnknownBranchMember.
                foreach (var conditional in More)
                {
                    var resolved = conditional.Resolve(dbElement);
                    if (resolved != null)
                    {
                        return resolved;
                    }
                }

                return Fallback;
            }
        }

        /// <summary>
        /// Flat table keyed by exact element type; a hit here bypasses the conditional tree
        /// entirely. Keys must be unique because the collection initializer calls Dictionary.Add,
        /// and a duplicate would throw during type initialisation, leaving every member of
        /// TypeHierarchy unusable afterwards. HELEMENT, PCLAMP and SCLAMP wrappers receive null as
        /// their second argument here, CTSTRA receives its own element type, and the Revision entry
        /// is keyed by AvevaWorkarounds.RevisionType.
        /// </summary>
        private static readonly Dictionary<DbElementType, ClassAndConstructor> SimpleWrappers = new Dictionary<DbElementType, ClassAndConstructor>
        {
            { DbElementTypeInstance.DB, Wrap<DatabaseElement>(e => new DatabaseElement(e)) },
            { DbElementTypeInstance.FONTFILE, Wrap<FontFile>(e => new FontFile(e)) },
            { DbElementTypeInstance.FONTWORLD, Wrap<FontWorld>(e => new FontWorld(e)) },
            { DbElementTypeInstance.MDB, Wrap<MdbElement>(e => new MdbElement(e)) },
            { DbElementTypeInstance.MDBW, Wrap<MdbWorld>(e => new MdbWorld(e)) },
            { DbElementTypeInstance.STATUS, Wrap<StatusElement>(e => new StatusElement(e)) },
            { DbElementTypeInstance.TEAM, Wrap<TeamElement>(e => new TeamElement(e)) },
            { DbElementTypeInstance.TEAMWORLD, Wrap<TeamWorld>(e => new TeamWorld(e)) },
            { DbElementTypeInstance.TTFONT, Wrap<TrueTypeFont>(e => new TrueTypeFont(e)) },
            { DbElementTypeInstance.UDA, Wrap<UdaElement>(e => new UdaElement(e)) },
            { DbElementTypeInstance.FLUID, Wrap<FluidMaterial>(e => new FluidMaterial(e)) },
            { DbElementTypeInstance.JOINT, Wrap<JointCatalogueComponent>(e => new JointCatalogueComponent(e)) },
            { DbElementTypeInstance.SCOMPONENT, Wrap<StandardCatalogueComponent>(e => new StandardCatalogueComponent(e)) },
            { DbElementTypeInstance.SDENSITY, Wrap<SpotDensity>(e => new SpotDensity(e)) },
            { DbElementTypeInstance.SFITTING, Wrap<FittingCatalogueComponent>(e => new FittingCatalogueComponent(e)) },
            { DbElementTypeInstance.SOLID, Wrap<SolidMaterial>(e => new SolidMaterial(e)) },
            { DbElementTypeInstance.SPRFILE, Wrap<StructuralCatalogueComponent>(e => new StructuralCatalogueComponent(e)) },
            { DbElementTypeInstance.TDENSITY, Wrap<DensityTable>(e => new DensityTable(e)) },
            { DbElementTypeInstance.BOXING, Wrap<PositiveSolidBoxing>(e => new PositiveSolidBoxing(e)) },
            { DbElementTypeInstance.DATA, Wrap<DataElement>(e => new DataElement(e)) },
            { DbElementTypeInstance.DTSET, Wrap<Dataset>(e => new Dataset(e)) },
            { DbElementTypeInstance.ETRIANGLE, Wrap<Triangle>(e => new Triangle(e)) },
            { DbElementTypeInstance.GMSET, Wrap<GeometrySet>(e => new GeometrySet(e)) },
            { DbElementTypeInstance.GMSSET, Wrap<StructuralGeometrySet>(e => new StructuralGeometrySet(e)) },
            { DbElementTypeInstance.GPART, Wrap<GeneralPart>(e => new GeneralPart(e)) },
            { DbElementTypeInstance.LCYLINDER, Wrap<PositiveSolidCylinderWithTop>(e => new PositiveSolidCylinderWithTop(e)) },
            { DbElementTypeInstance.LPYRAMID, Wrap<PositiveSolidPyramid>(e => new PositiveSolidPyramid(e)) },
            { DbElementTypeInstance.LSNOUT, Wrap<PositiveSolidSnout>(e => new PositiveSolidSnout(e)) },
            { DbElementTypeInstance.NBOXING, Wrap<NegativeSolidBoxing>(e => new NegativeSolidBoxing(e)) },
            { DbElementTypeInstance.NLCYLINDER, Wrap<NegativeSolidCylinderWithTop>(e => new NegativeSolidCylinderWithTop(e)) },
            { DbElementTypeInstance.NLPYRAMID, Wrap<NegativeSolidPyramid>(e => new NegativeSolidPyramid(e)) },
            { DbElementTypeInstance.NLSNOUT, Wrap<NegativeSolidSnout>(e => new NegativeSolidSnout(e)) },
            { DbElementTypeInstance.NSBOX, Wrap<NegativeSolidBox>(e => new NegativeSolidBox(e)) },
            { DbElementTypeInstance.NSCONE, Wrap<NegativeSolidCone>(e => new NegativeSolidCone(e)) },
            { DbElementTypeInstance.NSCTORUS, Wrap<NegativeSolidCircularTorus>(e => new NegativeSolidCircularTorus(e)) },
            { DbElementTypeInstance.NSDSH, Wrap<NegativeSolidDish>(e => new NegativeSolidDish(e)) },
            { DbElementTypeInstance.NSCYLINDER, Wrap<NegativeSolidCylinderWithHeight>(e => new NegativeSolidCylinderWithHeight(e)) },
            { DbElementTypeInstance.NSEXTRUSION, Wrap<NegativeSolidExtrusion>(e => new NegativeSolidExtrusion(e)) },
            { DbElementTypeInstance.NSREVOLUTION, Wrap<NegativeSolidRevolution>(e => new NegativeSolidRevolution(e)) },
            { DbElementTypeInstance.NSRTORUS, Wrap<NegativeSolidRectangularTorus>(e => new NegativeSolidRectangularTorus(e)) },
            { DbElementTypeInstance.NTUBE, Wrap<NegativeSolidTubing>(e => new NegativeSolidTubing(e)) },
            { DbElementTypeInstance.PLINE, Wrap<PLineElement>(e => new PLineElement(e)) },
            { DbElementTypeInstance.PRTELE, Wrap<PartElement>(e => new PartElement(e)) },
            { DbElementTypeInstance.PRTWLD, Wrap<PartWorld>(e => new PartWorld(e)) },
            { DbElementTypeInstance.PTAXIS, Wrap<AxialPPoint>(e => new AxialPPoint(e)) },
            { DbElementTypeInstance.PTCAR, Wrap<CartesianPPoint>(e => new CartesianPPoint(e)) },
            { DbElementTypeInstance.PTMIX, Wrap<MixedPPoint>(e => new MixedPPoint(e)) },
            { DbElementTypeInstance.PTPOS, Wrap<PositionPPoint>(e => new PositionPPoint(e)) },
            { DbElementTypeInstance.PTSET, Wrap<Pointset>(e => new Pointset(e)) },
            { DbElementTypeInstance.PTSSET, Wrap<StructuralPointset>(e => new StructuralPointset(e)) },
            { DbElementTypeInstance.SANNULUS, Wrap<StructuralAnnulus>(e => new StructuralAnnulus(e)) },
            { DbElementTypeInstance.SBOX, Wrap<PositiveSolidBox>(e => new PositiveSolidBox(e)) },
            { DbElementTypeInstance.SCONE, Wrap<PositiveSolidCone>(e => new PositiveSolidCone(e)) },
            { DbElementTypeInstance.SCTORUS, Wrap<PositiveSolidCircularTorus>(e => new PositiveSolidCircularTorus(e)) },
            { DbElementTypeInstance.SCYLINDER, Wrap<PositiveSolidCylinderWithHeight>(e => new PositiveSolidCylinderWithHeight(e)) },
            { DbElementTypeInstance.SDSH, Wrap<PositiveSolidDish>(e => new PositiveSolidDish(e)) },
            { DbElementTypeInstance.SDTEXT, Wrap<DetailText>(e => new DetailText(e)) },
            { DbElementTypeInstance.SEXTRUSION, Wrap<PositiveSolidExtrusion>(e => new PositiveSolidExtrusion(e)) },
            { DbElementTypeInstance.SELEC, Wrap<Selector>(e => new Selector(e)) },
            { DbElementTypeInstance.SLOOP, Wrap<SolidVertexLoop>(e => new SolidVertexLoop(e)) },
            { DbElementTypeInstance.SMTEXT, Wrap<MaterialText>(e => new MaterialText(e)) },
            { DbElementTypeInstance.SPECIFICATION, Wrap<Specification>(e => new Specification(e)) },
            { DbElementTypeInstance.SPROFILE, Wrap<StructuralProfile>(e => new StructuralProfile(e)) },
            { DbElementTypeInstance.SPVERT, Wrap<StructuralProfileVertex>(e => new StructuralProfileVertex(e)) },
            { DbElementTypeInstance.SPWLD, Wrap<SpecificationWorld>(e => new SpecificationWorld(e)) },
            { DbElementTypeInstance.SRECTANGLE, Wrap<StructuralRectangle>(e => new StructuralRectangle(e)) },
            { DbElementTypeInstance.SREVOLUTION, Wrap<PositiveSolidRevolution>(e => new PositiveSolidRevolution(e)) },
            { DbElementTypeInstance.SRTORUS, Wrap<PositiveSolidRectangularTorus>(e => new PositiveSolidRectangularTorus(e)) },
            { DbElementTypeInstance.STCATEGORY, Wrap<StructuralCategory>(e => new StructuralCategory(e)) },
            { DbElementTypeInstance.SVERTEX, Wrap<SolidVertex>(e => new SolidVertex(e)) },
            { DbElementTypeInstance.TUBE, Wrap<PositiveSolidTubing>(e => new PositiveSolidTubing(e)) },
            { DbElementTypeInstance.ANCILLARY, Wrap<Ancillary>(e => new Ancillary(e)) },
            { DbElementTypeInstance.ATTACHMENT, Wrap<AttachmentPoint>(e => new AttachmentPoint(e)) },
            { DbElementTypeInstance.BOX, Wrap<Box>(e => new Box(e)) },
            { DbElementTypeInstance.BRANCH, Wrap<Branch>(e => new Branch(e)) },
            { DbElementTypeInstance.CMFITTING, Wrap<CompoundFitting>(e => new CompoundFitting(e)) },
            { DbElementTypeInstance.CMPFITTING, Wrap<CompoundPanelFitting>(e => new CompoundPanelFitting(e)) },
            { DbElementTypeInstance.CYLINDER, Wrap<Cylinder>(e => new Cylinder(e)) },
            { DbElementTypeInstance.DDATA, Wrap<DesignData>(e => new DesignData(e)) },
            { DbElementTypeInstance.DDSE, Wrap<DesignDataset>(e => new DesignDataset(e)) },
            { DbElementTypeInstance.ENDATUM, Wrap<EnDatum>(e => new EnDatum(e)) },
            { DbElementTypeInstance.GRIDELEVATION, Wrap<GridElevation>(e => new GridElevation(e)) },
            { DbElementTypeInstance.GRIDFACES, Wrap<GridFaces>(e => new GridFaces(e)) },
            { DbElementTypeInstance.GRIDPL, Wrap<GridPlane>(e => new GridPlane(e)) },
            { DbElementTypeInstance.REFGRD, Wrap<ReferenceGrid>(e => new ReferenceGrid(e)) },
            { DbElementTypeInstance.EXTRUSION, Wrap<Extrusion>(e => new Extrusion(e)) },
            { DbElementTypeInstance.FITTING, Wrap<Fitting>(e => new Fitting(e)) },
            { DbElementTypeInstance.FLANGE, Wrap<Flange>(e => new Flange(e)) },
            { DbElementTypeInstance.FLOOR, Wrap<Floor>(e => new Floor(e)) },
            { DbElementTypeInstance.FTUBE, Wrap<FixedLengthTube>(e => new FixedLengthTube(e)) },
            { DbElementTypeInstance.FRMWORK, Wrap<Framework>(e => new Framework(e)) },
            { DbElementTypeInstance.GENSEC, Wrap<StraightStructuralGenericSection>(e => new StraightStructuralGenericSection(e)) },
            { DbElementTypeInstance.GRIDSYSTEM, Wrap<GridSystem>(e => new GridSystem(e)) },
            { DbElementTypeInstance.GRIDWLD, Wrap<GridWorld>(e => new GridWorld(e)) },
            { DbElementTypeInstance.GWALL, Wrap<GeneralWall>(e => new GeneralWall(e)) },
            { DbElementTypeInstance.HANGER, Wrap<Hanger>(e => new Hanger(e)) },
            { DbElementTypeInstance.HELEMENT, Wrap<HangerElement>(e => new HangerElement(e, null)) },
            { DbElementTypeInstance.HVAC, Wrap<Hvac>(e => new Hvac(e)) },
            { DbElementTypeInstance.JLDATUM, Wrap<JustificationLineDatum>(e => new JustificationLineDatum(e)) },
            { DbElementTypeInstance.LOOP, Wrap<LoopElement>(e => new LoopElement(e)) },
            { DbElementTypeInstance.PANEL, Wrap<Panel>(e => new Panel(e)) },
            { DbElementTypeInstance.PCLAMP, Wrap<PipeClamp>(e => new PipeClamp(e, null)) },
            { DbElementTypeInstance.PIPE, Wrap<Pipe>(e => new Pipe(e)) },
            { DbElementTypeInstance.PJOINT, Wrap<PrimaryJoint>(e => new PrimaryJoint(e)) },
            { DbElementTypeInstance.PLDATUM, Wrap<PositioningLineDatum>(e => new PositioningLineDatum(e)) },
            { DbElementTypeInstance.PLOOP, Wrap<PanelLoop>(e => new PanelLoop(e)) },
            { DbElementTypeInstance.PNODE, Wrap<PrimaryNode>(e => new PrimaryNode(e)) },
            { DbElementTypeInstance.POINSP, Wrap<PointOnSpine>(e => new PointOnSpine(e)) },
            { DbElementTypeInstance.PYRAMID, Wrap<Pyramid>(e => new Pyramid(e)) },
            { DbElementTypeInstance.PAVERT, Wrap<PanelVertex>(e => new PanelVertex(e)) },
            { DbElementTypeInstance.RESTRAINT, Wrap<Restraint>(e => new Restraint(e)) },
            { DbElementTypeInstance.SBFITTING, Wrap<Subfitting>(e => new Subfitting(e)) },
            { DbElementTypeInstance.SBFRAMEWORK, Wrap<SubFramework>(e => new SubFramework(e)) },
            { DbElementTypeInstance.SCLAMP, Wrap<SteelClamp>(e => new SteelClamp(e, null)) },
            { DbElementTypeInstance.SCREED, Wrap<Screed>(e => new Screed(e)) },
            { DbElementTypeInstance.SCTN, Wrap<StructuralSection>(e => new StructuralSection(e)) },
            { DbElementTypeInstance.SITE, Wrap<Site>(e => new Site(e)) },
            { DbElementTypeInstance.SJOINT, Wrap<SecondaryJoint>(e => new SecondaryJoint(e)) },
            { DbElementTypeInstance.SNODE, Wrap<SecondaryNode>(e => new SecondaryNode(e)) },
            { DbElementTypeInstance.SPINE, Wrap<Spine>(e => new Spine(e)) },
            { DbElementTypeInstance.STRT, Wrap<Straight>(e => new Straight(e)) },
            { DbElementTypeInstance.STRUCTURE, Wrap<Structure>(e => new Structure(e)) },
            { DbElementTypeInstance.STWALL, Wrap<StructuralWall>(e => new StructuralWall(e)) },
            { DbElementTypeInstance.SUBSTRUCTURE, Wrap<SubStructure>(e => new SubStructure(e)) },
            { DbElementTypeInstance.SUPCOMP, Wrap<PipeSupportComponent>(e => new PipeSupportComponent(e)) },
            { DbElementTypeInstance.SUPPORT, Wrap<Suppo>(e => new Suppo(e)) },
            { DbElementTypeInstance.TEXT, Wrap<Text>(e => new Text(e)) },
            { DbElementTypeInstance.VERTEX, Wrap<Vertex>(e => new Vertex(e)) },
            { DbElementTypeInstance.WALL, Wrap<WallElement>(e => new WallElement(e)) },
            { DbElementTypeInstance.ZONE, Wrap<Zone>(e => new Zone(e)) },
            { DbElementTypeInstance.AREADEF, Wrap<AreaDefinition>(e => new AreaDefinition(e)) },
            { DbElementTypeInstance.ROOM, Wrap<Room>(e => new Room(e)) },
            { DbElementTypeInstance.VOLMODEL, Wrap<VolumeModelElement>(e => new VolumeModelElement(e)) },
            { DbElementTypeInstance.CONSEQ, Wrap<ConnectivitySequence>(e => new ConnectivitySequence(e)) },
            { DbElementTypeInstance.CTSTRA, Wrap<StraightCablingPositioningElement>(e => new StraightCablingPositioningElement(e, DbElementTypeInstance.CTSTRA)) },
            { DbElementTypeInstance.CWAY, Wrap<CableWay>(e => new CableWay(e)) },
            { DbElementTypeInstance.CWBRAN, Wrap<CableWayBranch>(e => new CableWayBranch(e)) },
            { DbElementTypeInstance.POINTR, Wrap<PointOnPathElement>(e => new PointOnPathElement(e)) },
            { DbElementTypeInstance.RATTA, Wrap<RouteAttachmentPoint>(e => new RouteAttachmentPoint(e)) },
            { DbElementTypeInstance.EQUIPMENT, Wrap<EquipmentElement>(e => new EquipmentElement(e)) },
            { DbElementTypeInstance.SUBEQUIPMENT, Wrap<SubEquipmentElement>(e => new SubEquipmentElement(e)) },
            { DbElementTypeInstance.XCELL, Wrap<XCell>(e => new XCell(e)) },
            { DbElementTypeInstance.ADDENTRY, Wrap<AddEntry>(e => new AddEntry(e)) },
            { DbElementTypeInstance.BACKINGSHEET, Wrap<BackingSheet>(e => new BackingSheet(e)) },
            { DbElementTypeInstance.CIRCLE, Wrap<Circle>(e => new Circle(e)) },
            { DbElementTypeInstance.DEPT, Wrap<Department>(e => new Department(e)) },
            { DbElementTypeInstance.DIAMOND, Wrap<Diamond>(e => new Diamond(e)) },
            { DbElementTypeInstance.DLLB, Wrap<DrawlistLibrary>(e => new DrawlistLibrary(e)) },
            { DbElementTypeInstance.DPBA, Wrap<BeforeAfterDimensionPoint>(e => new BeforeAfterDimensionPoint(e)) },
            { DbElementTypeInstance.DPOINT, Wrap<PositionDimensionPoint>(e => new PositionDimensionPoint(e)) },
            { DbElementTypeInstance.DPPT, Wrap<PPointDimensionPoint>(e => new PPointDimensionPoint(e)) },
            { DbElementTypeInstance.DRWG, Wrap<Drawing>(e => new Drawing(e)) },
            { DbElementTypeInstance.ELLIPSE, Wrap<Ellipse>(e => new Ellipse(e)) },
            { DbElementTypeInstance.FILLSTYLE, Wrap<UserFillStyle>(e => new UserFillStyle(e)) },
            { DbElementTypeInstance.FPLANE, Wrap<FlatPlane>(e => new FlatPlane(e)) },
            { DbElementTypeInstance.GLABEL, Wrap<GeneralLabel>(e => new GeneralLabel(e)) },
            { DbElementTypeInstance.HPATTERN, Wrap<HatchPattern>(e => new HatchPattern(e)) },
            { DbElementTypeInstance.HRST, Wrap<HatchRuleset>(e => new HatchRuleset(e)) },
            { DbElementTypeInstance.IDLIST, Wrap<Drawlist>(e => new Drawlist(e)) },
            { DbElementTypeInstance.LAYER, Wrap<ViewLayer>(e => new ViewLayer(e)) },
            { DbElementTypeInstance.LIBY, Wrap<Library>(e => new Library(e)) },
            { DbElementTypeInstance.LINESTYLE, Wrap<UserLineStyle>(e => new UserLineStyle(e)) },
            { DbElementTypeInstance.LDIMENSION, Wrap<LinearDimension>(e => new LinearDimension(e)) },
            { DbElementTypeInstance.NOTE, Wrap<SheetNote>(e => new SheetNote(e)) },
            { DbElementTypeInstance.OLAYER, Wrap<Overlay>(e => new Overlay(e)) },
            { DbElementTypeInstance.PLLB, Wrap<PlaneLibrary>(e => new PlaneLibrary(e)) },
            { DbElementTypeInstance.PPLANE, Wrap<PerpendicularPlane>(e => new PerpendicularPlane(e)) },
            { DbElementTypeInstance.PPOS, Wrap<DraftPoint>(e => new DraftPoint(e)) },
            { DbElementTypeInstance.PTST, Wrap<DraftPointSet>(e => new DraftPointSet(e)) },
            { DbElementTypeInstance.RECTANGLE, Wrap<Rectangle>(e => new Rectangle(e)) },
            { DbElementTypeInstance.REGISTRY, Wrap<Registry>(e => new Registry(e)) },
            { DbElementTypeInstance.REMENTRY, Wrap<RemoveEntry>(e => new RemoveEntry(e)) },
            { AvevaWorkarounds.RevisionType, Wrap<Revision>(e => new Revision(e)) },
            { DbElementTypeInstance.RPLB, Wrap<RepresentationLibrary>(e => new RepresentationLibrary(e)) },
            { DbElementTypeInstance.RRST, Wrap<RepresentationRuleset>(e => new RepresentationRuleset(e)) },
            { DbElementTypeInstance.RRULE, Wrap<RepresentationRule>(e => new RepresentationRule(e)) },
            { DbElementTypeInstance.SHEET, Wrap<Sheet>(e => new Sheet(e)) },
            { DbElementTypeInstance.SLABEL, Wrap<SpecialLabel>(e => new SpecialLabel(e)) },
            { DbElementTypeInstance.SPLANE, Wrap<SteppedPlane>(e => new SteppedPlane(e)) },
            { DbElementTypeInstance.STRAIGHT, Wrap<StraightLine>(e => new StraightLine(e)) },
            { DbElementTypeInstance.STYLWL, Wrap<StyleWorld>(e => new StyleWorld(e)) },
            { DbElementTypeInstance.SYMBOL, Wrap<Symbol>(e => new Symbol(e)) },
            { DbElementTypeInstance.SYTM, Wrap<SymbolTemplate>(e => new SymbolTemplate(e)) },
            { DbElementTypeInstance.TABLE, Wrap<TableElement>(e => new TableElement(e)) },
            { DbElementTypeInstance.TEXTPRIMITIVE, Wrap<MultilineText>(e => new MultilineText(e)) },
            { DbElementTypeInstance.VIEW, Wrap<View>(e => new View(e)) },
            { DbElementTypeInstance.VNOTE, Wrap<ViewNote>(e => new ViewNote(e)) },
            { DbElementTypeInstance.VSECTION, Wrap<ViewSection>(e => new ViewSection(e)) },
            { DbElementTypeInstance.WPOS, Wrap<PositionElement>(e => new PositionElement(e)) },
        };

        /// <summary>
        /// Root of the conditional tree: a TrueFilter node with UnknownElement as fallback, reached
        /// only by element types absent from SimpleWrappers. Example: a FIXING owned by a PLDATUM
        /// with GTYP JOIN and a null CREF fails the WORLD node and passes FIXING. It then fails the
        /// ENDATUM owner node, passes the PLDATUM owner node, the JOIN check and the null-CREF
        /// check, giving JlPlDatumFixingCrossJoint. With a different GTYP it stops at
        /// FixingFitting.
        /// </summary>
        private static readonly ConditionalWrapper ComplexWrappers =
            If<UnknownElement>(
                new TrueFilter(),
                e => new UnknownElement(e),
                IfType<UnknownWorld>(
                    DbElementTypeInstance.WORLD,
                    e => new UnknownWorld(e),
                    IfDbType<AdminWorld>(DbType.ADMIN, e => new AdminWorld(e)),
                    IfDbType<DesignWorld>(DbType.DESI, e => new DesignWorld(e)),
                    IfDbType<DesignWorld>(DbType.VALI, e => new DesignWorld(e)),
                    IfDbType<DraftWorld>(DbType.DRAFT, e => new DraftWorld(e))),
                IfType<FreeFixing>(
                    DbElementTypeInstance.FIXING,
                    e => new FreeFixing(e),
                    IfOwnerType<EnDatumFixingJoint>(DbElementTypeInstance.ENDATUM, e => new EnDatumFixingJoint(e)),
                    IfOwnerType<FixingFitting>(
                        DbElementTypeInstance.PLDATUM,
                        e => new FixingFitting(e),
                        IfGType("JOIN", e => new UnknownElement(e),
                            IfReferenceIsNull<JlPlDatumFixingCrossJoint>(DbAttributeInstance.CREF, e => new JlPlDatumFixingCrossJoint(e)),
                            IfReferenceIsNonNull<JlPlDatumFixingSecondaryJoint>(DbAttributeInstance.CREF, e => new JlPlDatumFixingSecondaryJoint(e)))),
                    IfOwnerType<FixingSubfitting>(DbElementTypeInstance.FIXING, e => new FixingSubfitting(e))),
                IfType<BranchTubing>(
                    DbElementTypeInstance.TUBING,
                    e => new BranchTubing(e),
                    IfOwnerType<BranchTubing>(DbElementTypeInstance.BRANCH, e => new BranchTubing(e)),
                    IfOwnerType<Rod>(DbElementTypeInstance.HANGER, e => new Rod(e))),
                IfOwnerType<UnknownBranchMember>(DbElementTypeInstance.BRANCH, e => new UnknownBranchMember(e)),
                IfOwnerType<HangerMember>(
                    DbElementTypeInstance.HANGER,
                    e => new HangerMember(e),
                    IfHardType<PipeClamp>(
                        DbElementTypeInstance.PCLAMP,
                        e => new PipeClamp(e, e.GetElementType())),
                    IfHardType<HangerElement>(DbElementTypeInstance.HELEMENT, e => new HangerElement(e, e.GetElementType())),
                    IfHardType<SteelClamp>(DbElementTypeInstance.SCLAMP, e => new SteelClamp(e, e.GetElementType()))),
                IfType<SpecificationComponent>(
                    DbElementTypeInstance.SPCOMPONENT,
                    e => new SpecificationComponent(e),
                    IfCatrefType<ProfileSpecificationComponent>(DbElementTypeInstance.SPRFILE, e => new ProfileSpecificationComponent(e))));

        /// <summary>
        /// Per interface, the exact element types of every flat-table wrapper class that implements
        /// it; only the static constructor reads it, to build one union filter per interface.
        /// </summary>
        private static readonly Dictionary<Type, HashSet<DbElementType>> SimpleWrappedTypes = new Dictionary<Type, HashSet<DbElementType>>();
        /// <summary>
        /// Per interface, the combined filter from the flat table and the tree; built by the static
        /// constructor and extended lazily by GetFilterForInterface for interfaces no wrapper class
        /// lists directly.
        /// </summary>
        private static readonly Dictionary<Type, BaseFilter> InterfaceFilters = new Dictionary<Type, BaseFilter>();
        /// <summary>
        /// Per interface, the database types its elements may belong to; a stored null means the
        /// interface's filter yields no database-type restriction.
        /// </summary>
        private static readonly Dictionary<Type, HashSet<DbType>> PossibleDatabaseTypes = new Dictionary<Type, HashSet<DbType>>();

        /// <summary>
        /// The steps run in a fixed order: both the flat table and the tree must have contributed
        /// to InterfaceFilters before database types are derived, because GetDbTypesOrNull is
        /// applied to each final combined filter.
        /// </summary>
        static TypeHierarchy()
        {
            foreach (var kv in SimpleWrappers)
            {
                var dbElType = kv.Key;
                var wrapper = kv.Value;

                // An interface implemented by several flat-table wrapper classes collects all of
                // their element types into one set.
                foreach (var iface in GetIElementInterfaces(wrapper.WrapperClass))
                {
                    AddWrappedType(iface, dbElType);
                }
            }

            // The walk starts with an empty condition path; each node appends its own filter on
            // the way down.
            ExpandComplexWrapperFilters(ComplexWrappers, Enumerable.Empty<BaseFilter>());

            foreach (var kv in SimpleWrappedTypes)
            {
                // UnionFilter turns the collected element-type set into a single filter, which
                // AddWrapperFilter ORs with whatever the tree walk already registered for that
                // interface.
                AddWrapperFilter(kv.Key, kv.Value.UnionFilter());
            }

            foreach (var kv in InterfaceFilters)
            {
                // Interfaces whose filter yields null are skipped here and get no entry, so
                // GetDatabaseTypesForInterface computes and caches their null result on first
                // request.
                RestrictWrapperDbType(kv.Key, kv.Value.GetDbTypesOrNull());
            }
        }

        /// <summary>
        /// Returns the cached filter when one exists. Otherwise it builds one for an interface that
        /// no wrapper class lists directly, as the OR of the filters of all its IElement-derived
        /// base interfaces, recursing through each of them.
        /// </summary>
        public static BaseFilter GetFilterForInterface(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            if (!type.IsInterface)
            {
                throw new ArgumentException("type must be an interface");
            }

            // The cache lookup comes before the IElement check because every stored key is already
            // an IElement-derived interface.
            if (InterfaceFilters.TryGetValue(type, out var filter))
            {
                return filter;
            }

            if (!typeof(IElement).IsAssignableFrom(type))
            {
                throw new ArgumentException("type must be an interface deriving from IElement");
            }

            // The FalseFilter is stored before recursing so that a re-entrant request for this
            // same type returns it instead of recursing again. It is also the Aggregate seed, so
            // an interface whose bases contribute nothing keeps that FalseFilter as its result.
            BaseFilter falseFilter = new FalseFilter();
            DravarixLog.Debug($"No filter for {type}");
            InterfaceFilters[type] = falseFilter;

            // Type.GetInterfaces on an interface lists every inherited interface, indirect ones
            // included, and each recursive call caches its own result, so shared bases are
            // computed once.
            var combinedFilter = GetIElementInterfaces(type)
                .Select(p => GetFilterForInterface(p))
                .Aggregate(falseFilter, Simplifications.Or);

            DravarixLog.Debug($"Register filter for {type}: {combinedFilter.FilterToString()}");
            // Replaces the placeholder, so later calls and the database-type lookup see the
            // combined filter.
            InterfaceFilters[type] = combinedFilter;
            return combinedFilter;
        }

        /// <summary>
        /// Gives the database types an interface's elements can belong to, where null means the
        /// filter gave no restriction. A cached null is returned directly by the TryGetValue branch
        /// on later calls, without recomputation.
        /// </summary>
        public static HashSet<DbType> GetDatabaseTypesForInterface(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            if (!type.IsInterface)
            {
                throw new ArgumentException("type must be an interface");
            }

            if (PossibleDatabaseTypes.TryGetValue(type, out var dbTypes))
            {
                return dbTypes;
            }

            if (!typeof(IElement).IsAssignableFrom(type))
            {
                throw new ArgumentException("type must be an interface deriving from IElement");
            }

            // Null marks the entry while it is being computed; GetFilterForInterface never calls
            // back into this method, so the mark is always overwritten just below.
            PossibleDatabaseTypes[type] = null;
            // Interfaces whose filter narrowed database types already have an entry from the
            // static constructor and return above; this path serves the rest, reusing or lazily
            // building their filter.
            dbTypes = GetFilterForInterface(type).GetDbTypesOrNull();

            DravarixLog.Debug($"Register find types for {type}: {dbTypes?.StringJoin(", ") ?? "all"}");
            PossibleDatabaseTypes[type] = dbTypes;
            return dbTypes;
        }

        /// <summary>
        /// Hides the concrete class C behind a factory returning IElement while keeping typeof(C)
        /// for interface discovery. The implicit conversion from C to IElement compiles only
        /// because Element implements IElement, so every wrapper class is registered under IElement
        /// at least.
        /// </summary>
        private static ClassAndConstructor Wrap<C>(Func<DbElement, C> ctor) where C : Element
        {
            return new ClassAndConstructor(typeof(C), dbEl => ctor(dbEl));
        }

        /// <summary>
        /// Common builder for tree nodes; each typed helper below differs only in the filter placed
        /// in front of the same fallback-and-children shape.
        /// </summary>
        private static ConditionalWrapper If<C>(BaseFilter filter, Func<DbElement, C> fallback, params ConditionalWrapper[] more) where C : Element
        {
            return new ConditionalWrapper(filter, Wrap(fallback), more);
        }

        private static ConditionalWrapper IfType<C>(DbElementType type, Func<DbElement, C> fallback, params ConditionalWrapper[] more) where C : Element
        {
            return If(new TypeFilter(type), fallback, more);
        }

        private static ConditionalWrapper IfDbType<C>(DbType dbType, Func<DbElement, C> fallback, params ConditionalWrapper[] more) where C : Element
        {
            return If(new DBTypeFilter(dbType), fallback, more);
        }

        /// <summary>
        /// PCLAMP, HELEMENT and SCLAMP are flat-table keys, so the hard-type nodes under the
        /// HANGER-owner node only see elements whose element type is something else but whose hard
        /// type matches; those wrappers receive the element's own type instead of the null the flat
        /// table passes.
        /// </summary>
        private static ConditionalWrapper IfHardType<C>(DbElementType hardType, Func<DbElement, C> fallback, params ConditionalWrapper[] more) where C : Element
        {
            return If(new HardTypeFilter(hardType), fallback, more);
        }

        private static ConditionalWrapper IfOwnerType<C>(DbElementType ownerType, Func<DbElement, C> fallback, params ConditionalWrapper[] more) where C : Element
        {
            return If(new OwnerTypeFilter(ownerType), fallback, more);
        }

        private static ConditionalWrapper IfCatrefType<C>(DbElementType catrefType, Func<DbElement, C> fallback, params ConditionalWrapper[] more) where C : Element
        {
            return If(new CatrefTypeFilter(catrefType), fallback, more);
        }

        /// <summary>
        /// Differs from IfNotGType only in the final flag given to StringAttributeIgnoreCaseFilter;
        /// both test the GTYP attribute against the supplied string.
        /// </summary>
        private static ConditionalWrapper IfGType<C>(string value, Func<DbElement, C> fallback, params ConditionalWrapper[] more) where C : Element
        {
            return If(new StringAttributeIgnoreCaseFilter(DbAttributeInstance.GTYP, value, true), fallback, more);
        }

        private static ConditionalWrapper IfNotGType<C>(string value, Func<DbElement, C> fallback, params ConditionalWrapper[] more) where C : Element
        {
            return If(new StringAttributeIgnoreCaseFilter(DbAttributeInstance.GTYP, value, false), fallback, more);
        }

        /// <summary>
        /// The comparison target comes from DbElement.GetElement() with no arguments and is
        /// evaluated once, while ComplexWrappers is being initialised, then shared by every check
        /// this node makes.
        /// </summary>
        private static ConditionalWrapper IfReferenceIsNull<C>(DbAttribute att, Func<DbElement, C> fallback, params ConditionalWrapper[] more) where C : Element
        {
            return If(new AttributeRefFilter(att, DbElement.GetElement()), fallback, more);
        }

        private static ConditionalWrapper IfReferenceIsNonNull<C>(DbAttribute att, Func<DbElement, C> fallback, params ConditionalWrapper[] more) where C : Element
        {
            return If(new NonNullReferenceFilter(att), fallback, more);
        }

        /// <summary>
        /// A flat-table hit wins even where a tree node would also match. For example, a FLANGE
        /// owned by a BRANCH becomes a Flange, never an UnknownBranchMember, because the
        /// BRANCH-owner node is never consulted.
        /// </summary>
        internal static ClassAndConstructor Resolve(DbElement dbElement)
        {
            var elType = dbElement.GetElementType();
            if (SimpleWrappers.TryGetValue(elType, out var constructor))
            {
                return constructor;
            }

            // When the root filter passes, the result is at least the root's UnknownElement
            // fallback; only a root rejection yields null.
            return ComplexWrappers.Resolve(dbElement);
        }

        /// <summary>
        /// Creates the set on first use for an interface; repeating the same element type for that
        /// interface adds nothing because the set ignores duplicates.
        /// </summary>
        private static void AddWrappedType(Type iface, DbElementType dbType)
        {
            if (!SimpleWrappedTypes.TryGetValue(iface, out var dbTypes))
            {
                dbTypes = new HashSet<DbElementType>();
                SimpleWrappedTypes.Add(iface, dbTypes);
            }

            dbTypes.Add(dbType);
        }

        /// <summary>
        /// A second registration for an interface is ORed with the first rather than replacing it,
        /// so an interface implemented by several wrapper classes accumulates all of their
        /// conditions.
        /// </summary>
        private static void AddWrapperFilter(Type iface, BaseFilter filter)
        {
            if (InterfaceFilters.TryGetValue(iface, out var existingFilter))
            {
                filter = Simplifications.Or(existingFilter, filter);
            }

            InterfaceFilters[iface] = filter;
        }

        /// <summary>
        /// A null set means no restriction and leaves any existing entry untouched. Otherwise the
        /// set is combined through Intersection with an existing entry, so repeated calls can only
        /// keep or narrow what is stored.
        /// </summary>
        private static void RestrictWrapperDbType(Type iface, HashSet<DbType> dbTypes)
        {
            if (dbTypes == null)
            {
                return;
            }

            if (PossibleDatabaseTypes.TryGetValue(iface, out var existingDbTypes))
            {
                dbTypes = existingDbTypes.Intersection(dbTypes);
            }

            PossibleDatabaseTypes[iface] = dbTypes;
        }

        /// <summary>
        /// Registers, for every IElement-derived interface of each node's fallback class, the AND
        /// of all filters on the path from the root to that node, then recurses into the children
        /// with that path. The registered filter covers every element the node admits, including
        /// those a child would claim first.
        /// </summary>
        private static void ExpandComplexWrapperFilters(ConditionalWrapper wrapper, IEnumerable<BaseFilter> andFilters)
        {
            // TrueFilter nodes are left out of the path, so the root adds no term to any
            // descendant's conjunction.
            var allAndFilters = wrapper.Filter is TrueFilter
                ? andFilters
                : andFilters.Concat(Enumerable.Repeat(wrapper.Filter, 1));

            var filters = allAndFilters.ToArray();

            BaseFilter combinedFilter;
            // An empty path occurs only for a TrueFilter node with no other filters above it, such
            // as the root, and that node's own filter is used. Example: the FixingFitting path is
            // TypeFilter(FIXING) plus OwnerTypeFilter(PLDATUM), a two-term AndFilter, while
            // JlPlDatumFixingCrossJoint gets four terms.
            if (filters.Length == 0)
            {
                combinedFilter = wrapper.Filter;
            }
            else if (filters.Length == 1)
            {
                combinedFilter = filters[0];
            }
            else
            {
                combinedFilter = new AndFilter(filters);
            }

            foreach (var iface in GetIElementInterfaces(wrapper.Fallback.WrapperClass))
            {
                AddWrapperFilter(iface, combinedFilter);
            }

            // Children extend this node's path, but siblings never see each other's filters, so
            // the first-match order used by ConditionalWrapper.Resolve plays no part in these
            // registrations.
            foreach (var suffix in wrapper.More)
            {
                ExpandComplexWrapperFilters(suffix, allAndFilters);
            }
        }

        /// <summary>
        /// Type.GetInterfaces returns every implemented interface, inherited ones included, so a
        /// wrapper class is registered under each IElement-derived interface anywhere in its
        /// hierarchy, IElement itself among them.
        /// </summary>
        private static IEnumerable<Type> GetIElementInterfaces(this Type type)
        {
            return type.GetInterfaces().Where(iface => typeof(IElement).IsAssignableFrom(iface));
        }

        /// <summary>
        /// For each interface deriving from IElement in the assembly that declares IElement, logs
        /// its cached filter or its absence, and its database types when an entry exists. It only
        /// reads the caches and never triggers the lazy builders.
        /// </summary>
        private static void DebugWrappedTypes()
        {
            foreach (var type in typeof(IElement).Assembly.GetTypes())
            {
                if (type.IsInterface && typeof(IElement).IsAssignableFrom(type))
                {
                    if (InterfaceFilters.TryGetValue(type, out var filter))
                    {
                        DravarixLog.Debug($"Filter for {type}: {filter.FilterToString()}");
                    }
                    else
                    {
                        DravarixLog.Debug($"No filter for {type}");
                    }

                    if (PossibleDatabaseTypes.TryGetValue(type, out var dbTypes))
                    {
                        DravarixLog.Debug($"DBs: {dbTypes.StringJoin(", ")}");
                    }
                }
            }
        }

        /// <summary>
        /// Lists fallbacks in pre-order, each parent before its children; a class used by several
        /// nodes appears once per node, so BranchTubing is listed twice.
        /// </summary>
        private static IEnumerable<ClassAndConstructor> EnumComplexWrappers(ConditionalWrapper wrapper)
        {
            var all = Enumerable.Repeat(wrapper.Fallback, 1);
            if (wrapper.More.Length > 0)
            {
                all = all.Concat(wrapper.More.SelectMany(EnumComplexWrappers));
            }

            return all;
        }

        private static void DebugWrapperClasses()
        {
            var used = new HashSet<Type>();

            foreach (var constructor in SimpleWrappers.Values.Concat(EnumComplexWrappers(ComplexWrappers)))
            {
                // Climbs from each wrapper class through its base classes, marking each as used,
                // and stops at the first base not assignable to IElement or at one already marked,
                // since its ancestors were marked along with it.
                for (var type = constructor.WrapperClass; typeof(IElement).IsAssignableFrom(type) && used.Add(type); type = type.BaseType)
                {
                }
            }

            // Logs every class in IElement's assembly, abstract ones included, that implements
            // IElement but is neither a wrapper class nor a base of one, together with its
            // IElement-derived interfaces.
            foreach (var type in typeof(IElement).Assembly.GetTypes())
            {
                if (!type.IsInterface && typeof(IElement).IsAssignableFrom(type) && !used.Contains(type))
                {
                    DravarixLog.Debug($"Unused wrapper class {type}:");
                    foreach (var iface in type.GetInterfaces().Where(iface => typeof(IElement).IsAssignableFrom(iface)))
                    {
                        DravarixLog.Debug($"  {iface}");
                    }
                }
            }
        }
    }
}

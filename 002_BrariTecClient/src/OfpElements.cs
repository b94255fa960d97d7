/*
 * Empty XML binding types. Every one is public, has only the implicit parameterless constructor
 * and carries the same three attributes. When XmlSerializer reads an element bound to one of them,
 * it creates an instance and skips the element's attributes, child elements and text as unknown
 * nodes, raising its UnknownElement and UnknownAttribute events instead of throwing. A change in
 * what the documents put inside these elements therefore cannot make reading fail. None of the
 * classes holds state or calls another, so they need no order of use, and their names follow the
 * element paths of the two documents.
 */
namespace BrariTec.Client {
    
    /// <summary>
    /// Elements of the OFP and .pln documents that the import binds but never reads: each class
    /// gives its element a type so XmlSerializer accepts the document, and keeps none of the
    /// element's content.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFilesFile {
    }
    
    /// <summary>
    /// Identical to OFPFilesFile but a separate type, so the element it binds could gain members
    /// without changing how the file element is read.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFilesPdf {
    }
    
    /// <summary>
    /// AnonymousType=true keeps this class out of any generated schema as a named type; the XML
    /// element name is set where the type is used, not by the class name.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsA3e {
    }
    
    /// <summary>
    /// Because of that, renaming a class like this one changes nothing in which element is matched,
    /// as long as the members typed with it are renamed along with it.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsAbx {
    }
    
    /// <summary>
    /// Giving this class a public read/write property named like a child element would make the
    /// serializer start filling it; everything else in the element would still be skipped.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsBbs {
    }
    
    /// <summary>
    /// XmlSerializer needs the implicit public parameterless constructor; adding a constructor with
    /// parameters and no parameterless one makes building the serializer for the whole document
    /// fail.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsCrx {
    }
    
    /// <summary>
    /// XmlSerializer does not consult SerializableAttribute; it only marks the type for runtime
    /// serialization.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsCsf {
    }
    
    /// <summary>
    /// DesignerCategoryAttribute("code") makes Visual Studio open the file in the code editor
    /// rather than a component designer.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsEf2 {
    }
    
    /// <summary>
    /// The class must stay public: XmlSerializer cannot bind a non-public type and throws when the
    /// serializer is built.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsEfb {
    }
    
    /// <summary>
    /// The XmlTypeAttribute sets no Namespace, so the XML namespace this element is matched in
    /// comes from the member that uses the type.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsFfa {
    }
    
    /// <summary>
    /// An instance written back produces the element with no attributes and no content, whatever
    /// the document that was read held there.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsFs9 {
    }
    
    /// <summary>
    /// Text inside the element is dropped too, since no member carries XmlTextAttribute.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsFsc {
    }
    
    /// <summary>
    /// An instance carries no data, so two instances of this class can only be told apart by
    /// reference.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsFsl {
    }
    
    /// <summary>
    /// The element's content is not checked at all: any values inside it pass, provided the XML
    /// itself is well formed.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsFsn {
    }
    
    /// <summary>
    /// Whether the element was present can only be seen from the member holding this type, not from
    /// the instance.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsFsx {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsFtr {
    }
    
    /// <summary>
    /// Skipping unknown content still reads through the element's whole subtree, so a large element
    /// here is parsed, only not kept.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsGtn {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsI74 {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsIfy {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsIvo {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsIxg {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsJar {
    }
    
    /// <summary>
    /// This type keeps none of the element's content, so any value from it would have to be read
    /// from the raw XML instead.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsKml {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsLvd {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsMda {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsMdr {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsMfs {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsMga {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsMjc {
    }
    
    /// <summary>
    /// This is a different type from OFPFilesPdf despite the shared suffix; the two bind different
    /// elements and are not interchangeable.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsPdf {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsPmr {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsPmw {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsPsm {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsPsx {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsQty {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsSbr {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsSfp {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsTfd {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsUfc {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsVas {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsVfp {
    }
    
    /// <summary>
    /// Handling XmlSerializer.UnknownElement during deserialization shows what this element held,
    /// without adding members.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsVm5 {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsVms {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsVmx {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsWae {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsXfm {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsXp9 {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsXpe {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsXvd {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPFms_downloadsXvp {
    }
    
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPImagesMap {
    }
    
    /// <summary>
    /// Attributes of this element are ignored as fully as its children, since no member carries
    /// XmlAttributeAttribute.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class OFPLinks {
    }
    
    /// <summary>
    /// This type belongs to the .pln side: the ICAO child of a waypoint gets this empty type, so
    /// the waypoint's ICAO text does not reach the program through it.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class SimBaseDocumentFlightPlanFlightPlanATCWaypointICAO {
    }
    
    /// <summary>
    /// Likewise, the AppVersion element of the flight plan is accepted and dropped, so any version
    /// value in it has no effect on the import.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class SimBaseDocumentFlightPlanFlightPlanAppVersion {
    }
}

namespace App.Messages {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed class ResourceStrings {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ResourceStrings() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(HiddenStrings.Get(6524), typeof(ResourceStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string AMOUNT {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(6533), resourceCulture);
            }
        }
        
        internal static string AT_LEAST_ONE_COLUMN_MUST_BE_USED {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(6546), resourceCulture);
            }
        }

        internal static string CREDIT_ALLOCATED {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(6611), resourceCulture);
            }
        }
        
        internal static string CREDIT_AVAILABLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(6644), resourceCulture);
            }
        }
        
        internal static string CREDIT_CLEARED {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(6677), resourceCulture);
            }
        }
        
        internal static string CUSTOMER {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(6706), resourceCulture);
            }
        }
        
        internal static string DEFAULT_ADDRESS_1_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(6723), resourceCulture);
            }
        }
        
        internal static string DEFAULT_ADDRESS_2_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(6770), resourceCulture);
            }
        }
        
        internal static string DEFAULT_ADDRESS_3_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(6817), resourceCulture);
            }
        }
        
        internal static string DEFAULT_ADDRESS_4_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(6864), resourceCulture);
            }
        }
        
        internal static string DEFAULT_ADDRESS_5_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(6911), resourceCulture);
            }
        }
        
        internal static string DEFAULT_ADDRESS_6_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(6958), resourceCulture);
            }
        }
        
        internal static string DEFAULT_ADDRESS_7_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(7005), resourceCulture);
            }
        }
        
        internal static string DEFAULT_ADDRESS_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(7052), resourceCulture);
            }
        }
        
        internal static string DEFAULT_AGE_IN_DAYS_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(7095), resourceCulture);
            }
        }
        
        internal static string DEFAULT_AMOUNT_PAID_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(7146), resourceCulture);
            }
        }
        
        internal static string DEFAULT_BALANCE_0_TO_30_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(7197), resourceCulture);
            }
        }
        
        internal static string DEFAULT_BALANCE_31_TO_60_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(7256), resourceCulture);
            }
        }
        
        internal static string DEFAULT_BALANCE_61_TO_90_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(7317), resourceCulture);
            }
        }
        
        internal static string DEFAULT_BALANCE_OVER_90_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(7378), resourceCulture);
            }
        }
        
        internal static string DEFAULT_BALANCE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(7437), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CURRENT_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(7480), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOM_DATE1_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(7523), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOM_STRING1_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(7576), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOM_STRING2_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(7633), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_ACCOUNT_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(7690), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_ADDRESS_1_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(7751), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_ADDRESS_2_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(7816), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_ADDRESS_3_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(7881), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_ADDRESS_4_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(7946), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_ADDRESS_5_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(8011), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_ADDRESS_6_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(8076), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_ADDRESS_7_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(8141), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_ADDRESS_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(8206), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_BANK_ACCOUNT_NAME_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(8267), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_BANK_ACCOUNT_NUMBER_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(8348), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_CONTACT_NAME_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(8433), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_CREDIT_LIMIT_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(8504), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_CUSTOM_DATE1_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(8575), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_CUSTOM_STRING1_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(8646), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_CUSTOM_STRING2_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(8721), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_DELIVERY_ADDRESS_1_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(8796), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_DELIVERY_ADDRESS_2_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(8879), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_DELIVERY_ADDRESS_3_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(8962), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_DELIVERY_ADDRESS_4_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(9045), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_DELIVERY_ADDRESS_5_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(9128), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_DELIVERY_ADDRESS_6_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(9211), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_DELIVERY_ADDRESS_7_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(9294), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_DELIVERY_ADDRESS_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(9377), resourceCulture);
            }
        }

        internal static string DEFAULT_CUSTOMER_EMAIL_ADDRESS_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(9456), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_FAX_NUMBER_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(9529), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_MAKE_CHEQUES_TO_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(9596), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_MOBILE_NUMBER_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(9673), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_NAME_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(9746), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_NOTES_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(9801), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_PAYMENT_TERM_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(9858), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_PHONE_NUMBER_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(9929), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_PRICE_BAND_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(10000), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_SORT_CODE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(10067), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(10132), resourceCulture);
            }
        }
        
        internal static string DEFAULT_CUSTOMER_WEBSITE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(10177), resourceCulture);
            }
        }
        
        internal static string DEFAULT_DATE_OF_NEXT_INVOICE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(10238), resourceCulture);
            }
        }
        
        internal static string DEFAULT_DATE_PAID_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(10307), resourceCulture);
            }
        }
        
        internal static string DEFAULT_DATE_RAISED_MONTH_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(10354), resourceCulture);
            }
        }
        
        internal static string DEFAULT_DATE_RAISED_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(10417), resourceCulture);
            }
        }
        
        internal static string DEFAULT_DATE_RAISED_YEAR_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(10468), resourceCulture);
            }
        }
        
        internal static string DEFAULT_DATE_REQUIRED_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(10529), resourceCulture);
            }
        }
        
        internal static string DEFAULT_DATE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(10584), resourceCulture);
            }
        }
        
        internal static string DEFAULT_DAYS_OVERDUE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(10621), resourceCulture);
            }
        }
        
        internal static string DEFAULT_DEBT_OUTSTANDING_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(10674), resourceCulture);
            }
        }
        
        internal static string DEFAULT_DELIVERY_ADDRESS_1_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(10735), resourceCulture);
            }
        }
        
        internal static string DEFAULT_DELIVERY_ADDRESS_2_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(10800), resourceCulture);
            }
        }
        
        internal static string DEFAULT_DELIVERY_ADDRESS_3_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(10865), resourceCulture);
            }
        }
        
        internal static string DEFAULT_DELIVERY_ADDRESS_4_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(10930), resourceCulture);
            }
        }
        
        internal static string DEFAULT_DELIVERY_ADDRESS_5_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(10995), resourceCulture);
            }
        }
        
        internal static string DEFAULT_DELIVERY_ADDRESS_6_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(11060), resourceCulture);
            }
        }
        
        internal static string DEFAULT_DELIVERY_ADDRESS_7_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(11125), resourceCulture);
            }
        }
        
        internal static string DEFAULT_DELIVERY_ADDRESS_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(11190), resourceCulture);
            }
        }
        
        internal static string DEFAULT_DUE_DATE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(11251), resourceCulture);
            }
        }
        
        internal static string DEFAULT_ENABLED_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(11296), resourceCulture);
            }
        }
        
        internal static string DEFAULT_GROSS_TOTAL_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(11339), resourceCulture);
            }
        }
        
        internal static string DEFAULT_ID_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(11390), resourceCulture);
            }
        }
        
        internal static string DEFAULT_INFO_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(11423), resourceCulture);
            }
        }
        
        internal static string DEFAULT_INVOICE_ID_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(11460), resourceCulture);
            }
        }

        internal static string DEFAULT_INVOICE_REFERENCE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(11509), resourceCulture);
            }
        }
        
        internal static string DEFAULT_INVOICE_REPORT_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(11572), resourceCulture);
            }
        }
        
        internal static string DEFAULT_KIND_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(11629), resourceCulture);
            }
        }
        
        internal static string DEFAULT_MONTH_RAISED_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(11666), resourceCulture);
            }
        }
        
        internal static string DEFAULT_NET_TOTAL_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(11719), resourceCulture);
            }
        }
        
        internal static string DEFAULT_NOTES_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(11766), resourceCulture);
            }
        }
        
        internal static string DEFAULT_ORDER_REFERENCE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(11805), resourceCulture);
            }
        }
        
        internal static string DEFAULT_OUTSTANDING_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(11864), resourceCulture);
            }
        }
        
        internal static string DEFAULT_OVERDUE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(11915), resourceCulture);
            }
        }
        
        internal static string DEFAULT_PAID_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(11958), resourceCulture);
            }
        }
        
        internal static string DEFAULT_PAYMENT_AMOUNT_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(11995), resourceCulture);
            }
        }
        
        internal static string DEFAULT_PAYMENT_DATE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(12052), resourceCulture);
            }
        }
        
        internal static string DEFAULT_PAYMENT_GROSS_AMOUNT_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(12105), resourceCulture);
            }
        }
        
        internal static string DEFAULT_PAYMENT_METHOD_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(12174), resourceCulture);
            }
        }
        
        internal static string DEFAULT_PAYMENT_NET_AMOUNT_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(12231), resourceCulture);
            }
        }
        
        internal static string DEFAULT_PAYMENTS_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(12296), resourceCulture);
            }
        }

        internal static string DEFAULT_PRODUCT_COST_PRICE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(12341), resourceCulture);
            }
        }
        
        internal static string DEFAULT_PRODUCT_CUSTOM_DATE_1_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(12406), resourceCulture);
            }
        }
        
        internal static string DEFAULT_PRODUCT_CUSTOM_STRING_1_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(12477), resourceCulture);
            }
        }
        
        internal static string DEFAULT_PRODUCT_CUSTOM_STRING_2_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(12552), resourceCulture);
            }
        }
        
        internal static string DEFAULT_PRODUCT_DESCRIPTION_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(12627), resourceCulture);
            }
        }
        
        internal static string DEFAULT_PRODUCT_DISCOUNT_TYPE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(12694), resourceCulture);
            }
        }
        
        internal static string DEFAULT_PRODUCT_ITEM_CODE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(12765), resourceCulture);
            }
        }
        
        internal static string DEFAULT_PRODUCT_KIND_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(12828), resourceCulture);
            }
        }
        
        internal static string DEFAULT_PRODUCT_NOTES_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(12881), resourceCulture);
            }
        }
        
        internal static string DEFAULT_PRODUCT_PREFERRED_SUPPLIER_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(12936), resourceCulture);
            }
        }
        
        internal static string DEFAULT_PRODUCT_QUANTITY_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(13017), resourceCulture);
            }
        }
        
        internal static string DEFAULT_PRODUCT_REORDER_STOCK_AMOUNT_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(13078), resourceCulture);
            }
        }
        
        internal static string DEFAULT_PRODUCT_REORDER_STOCK_LEVEL_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(13163), resourceCulture);
            }
        }
        
        internal static string DEFAULT_PRODUCT_SALES_PRICE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(13246), resourceCulture);
            }
        }

        internal static string DEFAULT_PRODUCT_STOCK_COST_VALUE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(13313), resourceCulture);
            }
        }
        
        internal static string DEFAULT_PRODUCT_STOCK_LEVEL_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(13390), resourceCulture);
            }
        }
        
        internal static string DEFAULT_PRODUCT_STOCK_SALES_VALUE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(13457), resourceCulture);
            }
        }
        
        internal static string DEFAULT_PRODUCT_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(13536), resourceCulture);
            }
        }
        
        internal static string DEFAULT_PRODUCT_VALUE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(13579), resourceCulture);
            }
        }
        
        internal static string DEFAULT_QUOTE_REFERENCE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(13634), resourceCulture);
            }
        }

        internal static string DEFAULT_QUOTE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(13693), resourceCulture);
            }
        }
        
        internal static string DEFAULT_REF_QUOTE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(13732), resourceCulture);
            }
        }
        
        internal static string DEFAULT_REPORT_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(13779), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SALES_PERSON_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(13820), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SCHEDULE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(13873), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SENT_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(13918), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SHIP_DATE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(13955), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SHIP_VIA_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(14002), resourceCulture);
            }
        }
        
        internal static string DEFAULT_STATUS_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(14047), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_ACCOUNT_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(14088), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_ADDRESS_1_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(14149), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_ADDRESS_2_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(14214), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_ADDRESS_3_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(14279), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_ADDRESS_4_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(14344), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_ADDRESS_5_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(14409), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_ADDRESS_6_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(14474), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_ADDRESS_7_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(14539), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_ADDRESS_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(14604), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_BANK_ACCOUNT_NAME_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(14665), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_BANK_ACCOUNT_NUMBER_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(14746), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_CONTACT_NAME_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(14831), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_CUSTOM_DATE1_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(14902), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_CUSTOM_STRING1_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(14973), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_CUSTOM_STRING2_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(15048), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_DELIVERY_ADDRESS_1_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(15123), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_DELIVERY_ADDRESS_2_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(15206), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_DELIVERY_ADDRESS_3_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(15289), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_DELIVERY_ADDRESS_4_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(15372), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_DELIVERY_ADDRESS_5_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(15455), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_DELIVERY_ADDRESS_6_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(15538), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_DELIVERY_ADDRESS_7_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(15621), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_DELIVERY_ADDRESS_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(15704), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_EMAIL_ADDRESS_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(15783), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_FAX_NUMBER_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(15856), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_MAKE_CHEQUES_TO_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(15923), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_MOBILE_NUMBER_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(16000), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_NAME_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(16073), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_NOTES_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(16128), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_PAYMENT_TERM_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(16185), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_PHONE_NUMBER_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(16256), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_QUOTE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(16327), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_SORT_CODE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(16384), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(16449), resourceCulture);
            }
        }
        
        internal static string DEFAULT_SUPPLIER_WEBSITE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(16494), resourceCulture);
            }
        }
        
        internal static string DEFAULT_TAX_INCL_PRICES_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(16555), resourceCulture);
            }
        }
        
        internal static string DEFAULT_TERM_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(16614), resourceCulture);
            }
        }
        
        internal static string DEFAULT_TOTAL_NUM_LEFT_TO_RAISE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(16651), resourceCulture);
            }
        }
        
        internal static string DEFAULT_TOTAL_NUM_RAISED_SO_FAR_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(16726), resourceCulture);
            }
        }
        
        internal static string DEFAULT_TOTAL_NUM_TO_RAISE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(16801), resourceCulture);
            }
        }
        
        internal static string DEFAULT_TYPE_TITLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(16866), resourceCulture);
            }
        }
        
        internal static string DISCOUNT {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(16903), resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap info_16 {
            get {
                object obj = ResourceManager.GetObject(HiddenStrings.Get(16920), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string INVOICE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(16935), resourceCulture);
            }
        }
        
        internal static string INVOICE_INDEFINITELY {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(16950), resourceCulture);
            }
        }
        
        internal static string LIST_CREDIT_NOTE_TYPE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(16991), resourceCulture);
            }
        }
        
        internal static string LIST_INVOICE_TYPE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(17034), resourceCulture);
            }
        }
        
        internal static string LIST_RECURRING_INVOICE_TYPE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(17069), resourceCulture);
            }
        }
        
        internal static string LIST_VOID_TYPE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(17124), resourceCulture);
            }
        }
        
        internal static string NO {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(17153), resourceCulture);
            }
        }
        
        internal static string NO_CREDIT_LIMIT {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(17158), resourceCulture);
            }
        }
        
        internal static string NOT_APPLICABLE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(17189), resourceCulture);
            }
        }
        
        internal static string ORDER {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(17218), resourceCulture);
            }
        }
        
        internal static string OVERDUE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(17229), resourceCulture);
            }
        }
        
        internal static string PERCENTAGE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(17244), resourceCulture);
            }
        }
        
        internal static string PRODUCT {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(17265), resourceCulture);
            }
        }
        
        internal static string QUOTE {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(17280), resourceCulture);
            }
        }
        
        internal static string STATEMENT {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(17291), resourceCulture);
            }
        }
        
        internal static string SUPPLIER {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(17310), resourceCulture);
            }
        }
        
        internal static string VOID {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(17327), resourceCulture);
            }
        }
        
        internal static string YES {
            get {
                return ResourceManager.GetString(HiddenStrings.Get(17336), resourceCulture);
            }
        }
    }
}

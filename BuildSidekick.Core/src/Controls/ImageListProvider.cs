/*
 * Supplies two shared WinForms ImageList instances. ImageList holds one image for each element
 * kind, with a separate "imported" variant for most kinds. StateImageList holds the two images
 * keyed for elements with and without a condition. Each list is built on the first read of its
 * property and then kept in a static field, so every consumer gets the same instance. The public
 * string constants are the only link between callers and images: a caller passes a constant as the
 * image key, and the Fill methods register each image under that same constant.
 */
using System.Windows.Forms;
using System.Drawing;

namespace BuildSidekick.Controls
{
    /// <summary>
    /// ImageListProvider gives interested consumers easy access to the common imagelist used in buildsidekick
    /// inputs:
    /// key names of the images
    /// outputs:
    /// static object instance of type ImageList, containing images based on the specified key names
    /// </summary>
    public static class ImageListProvider
    {

        /// <summary>
        /// Each constant is only a lookup key and its text is never displayed. All of them except
        /// the two element-condition keys at the end are registered in ImageList. Those two are
        /// registered only in StateImageList, so a condition key finds nothing in ImageList, and
        /// any other key finds nothing in StateImageList.
        /// </summary>
        public const string cProjectImageKey = "PROJECT_IMAGE_KEY";
        public const string cProjectImportedImageKey = "PROJECT_IMPORTED_IMAGE_KEY";
        public const string cProjectExtensionImageKey = "PROJECT_EXTENSION_IMAGE_KEY";
        public const string cProjectExtensionImportedImageKey = "PROJECT_EXTENSION_IMPORTED_IMAGE_KEY";
        public const string cPropertyGroupsImageKey = "PROPERTY_GROUPS_IMAGE_KEY";
        public const string cPropertyGroupImageKey = "PROPERTY_GROUP_IMAGE_KEY";
        public const string cPropertyGroupImportedImageKey = "PROPERTY_GROUP_IMPORTED_IMAGE_KEY";
        public const string cPropertyImageKey = "PROPERTY_IMAGE_KEY";
        public const string cPropertiesImageKey = "PROPERTIES_IMAGE_KEY";
        public const string cPropertyImportedImageKey = "PROPERTY_IMPORTED_IMAGE_KEY";        
        /// <summary>
        /// The item-group keys spell ITEMS_GROUP rather than ITEM_GROUP. Lookups compare these
        /// exact strings, so callers should pass the constant rather than retype the text.
        /// </summary>
        public const string cItemGroupsImageKey = "ITEMS_GROUPS_IMAGE_KEY";
        public const string cItemGroupImageKey = "ITEMS_GROUP_IMAGE_KEY";
        public const string cItemGroupImportedImageKey = "ITEMS_GROUP_IMPORTED_IMAGE_KEY";
        public const string cItemImageKey = "ITEM_IMAGE_KEY";
        public const string cItemsImageKey = "ITEMS_IMAGE_KEY";
        public const string cItemImportedImageKey = "ITEM_IMPORTED_IMAGE_KEY";
        public const string cItemMetadataImageKey = "ITEM_METADATA_IMAGE_KEY";
        public const string cItemMetadataImportedImageKey = "ITEM_METADATA_IMPORTED_IMAGE_KEY";
        public const string cTargetsImageKey = "TARGETS_IMAGE_KEY";
        public const string cTargetsImportedImageKey = "TARGETS_IMPORTED_IMAGE_KEY";
        public const string cTargetImageKey = "TARGET_IMAGE_KEY";
        public const string cTargetImportedImageKey = "TARGET_IMPORTED_IMAGE_KEY";
        public const string cTaskImageKey = "TASK_IMAGE_KEY";
        public const string cTaskImportedImageKey = "TASK_IMPORTED_IMAGE_KEY";
        public const string cImportImageKey = "IMPORT_IMAGE_KEY";
        public const string cImportsImageKey = "IMPORTS_IMAGE_KEY";
        public const string cImportImportedImageKey = "IMPORT_IMPORTED_IMAGE_KEY";
        public const string cUsingTaskImageKey = "USING_TASK_IMAGE_KEY";
        public const string cUsingTasksImageKey = "USING_TASKS_IMAGE_KEY";
        public const string cUsingTaskImportedImageKey = "USING_TASK_IMPORTED_IMAGE_KEY";
        public const string cUsingTaskWithInlineTaskImageKey = "USING_TASK_WITH_INLINE_TASK_IMAGE_KEY";
        public const string cUsingTaskWithInlineTaskImportedImageKey = "USING_TASK_WITH_INLINE_TASK_IMPORTED_IMAGE_KEY";
        public const string cChooseImageKey = "CHOOSE_IMAGE_KEY";
        public const string cChooseImportedImageKey = "CHOOSE_IMPORTED_IMAGE_KEY";
        public const string cWhenImageKey = "WHEN_IMAGE_KEY";
        public const string cWhenImportedImageKey = "WHEN_IMPORTED_IMAGE_KEY";
        public const string cOtherwiseImageKey = "OTHERWISE_IMAGE_KEY";
        public const string cOtherwiseImportedImageKey = "OTHERWISE_IMPORTED_IMAGE_KEY";
        public const string cProjectExtensionsImageKey = "PROJECT_EXTENSIONS_IMAGE_KEY";
        public const string cProjectExtensionsImportedImageKey = "PROJECT_EXTENSIONS_IMPORTED_IMAGE_KEY";
        public const string cOutputImageKey = "OUTPUT_IMAGE_KEY";
        public const string cOutputImportedImageKey = "OUTPUT_IMPORTED_IMAGE_KEY";
        /// <summary>
        /// In StateImageList the condition key maps to the Condition resource and the no-condition
        /// key maps to the Blank resource.
        /// </summary>
        public const string cElementConditionImageKey = "ELEMENT_CONDITION_IMAGE_KEY";
        public const string cElementNoConditionImageKey = "ELEMENT_NO_CONDITION_IMAGE_KEY";

        /// <summary>
        /// Backing field for ImageList; it stays null until the first read of the property, which
        /// fills it once.
        /// </summary>
        private static ImageList _imageList = null;
        /// <summary>
        /// Backing field for StateImageList, filled the same lazy way by FillStateImageList.
        /// </summary>
        private static ImageList _stateImageList = null;


        public static ImageList StateImageList
        {
            get
            {
                // The null check is the only guard. The list is created on the first read, and
                // every later read returns that same object, so images any caller adds to it are
                // seen by all other callers.
                if (_stateImageList == null)
                {
                    FillStateImageList();
                }
                return _stateImageList;
            }
            
        }

        public static ImageList ImageList
        {
            get
            {
                // Built by FillImageList on the first access; later reads go straight to the
                // return.
                if (_imageList == null)
                {
                    FillImageList();
                }
                return _imageList;
            }
        }

        /// <summary>
        /// Creates a new state list holding just two images, keyed by the two element-condition
        /// constants.
        /// </summary>
        private static void FillStateImageList()
        {
            _stateImageList = new ImageList();
            _stateImageList.Images.Add(cElementConditionImageKey, global::BuildSidekick.Core.Properties.Resources.Condition);
            _stateImageList.Images.Add(cElementNoConditionImageKey, global::BuildSidekick.Core.Properties.Resources.Blank);
            // Pixels of this colour in the two state images are treated as transparent when the
            // list draws them.
            _stateImageList.TransparentColor = Color.Magenta;
        }
       
        /// <summary>
        /// Creates the main list with 42 entries, one for every key constant other than the two
        /// condition keys. Positions in an ImageList follow the order of the Add calls. A consumer
        /// that addresses images by index instead of key therefore depends on this order, while
        /// keyed lookups keep working if the calls are reordered.
        /// </summary>
        private static void FillImageList()
        {
            _imageList = new ImageList();

            _imageList.Images.Add(cTargetsImageKey, global::BuildSidekick.Core.Properties.Resources.Targets);
            _imageList.Images.Add(cTargetImageKey, global::BuildSidekick.Core.Properties.Resources.Target);
            _imageList.Images.Add(cTargetImportedImageKey, global::BuildSidekick.Core.Properties.Resources.Target_Import);
            // The targets-imported key reuses the same Target_Import image as the single imported
            // target, so the two look identical.
            _imageList.Images.Add(cTargetsImportedImageKey, global::BuildSidekick.Core.Properties.Resources.Target_Import);
            // The singular project-extension keys here and the plural project-extensions keys
            // added further down map to the same Project_Extensions and Project_Extensions_Import
            // images.
            _imageList.Images.Add(cProjectExtensionImageKey, global::BuildSidekick.Core.Properties.Resources.Project_Extensions);
            _imageList.Images.Add(cProjectExtensionImportedImageKey, global::BuildSidekick.Core.Properties.Resources.Project_Extensions_Import);
            _imageList.Images.Add(cProjectImageKey, global::BuildSidekick.Core.Properties.Resources.Project);
            _imageList.Images.Add(cProjectImportedImageKey, global::BuildSidekick.Core.Properties.Resources.Project_Import);
            _imageList.Images.Add(cPropertyGroupImageKey, global::BuildSidekick.Core.Properties.Resources.Property_Group);            
            _imageList.Images.Add(cPropertyGroupImportedImageKey, global::BuildSidekick.Core.Properties.Resources.Property_Group_Import);
            // The plural property-groups key shows the same Property_Group image as a single
            // group; the item-groups key below does the same with Item_Group.
            _imageList.Images.Add(cPropertyGroupsImageKey, global::BuildSidekick.Core.Properties.Resources.Property_Group);
            _imageList.Images.Add(cPropertyImageKey, global::BuildSidekick.Core.Properties.Resources.Property);            
            _imageList.Images.Add(cPropertiesImageKey, global::BuildSidekick.Core.Properties.Resources.MSBuild_Properties);
            _imageList.Images.Add(cPropertyImportedImageKey, global::BuildSidekick.Core.Properties.Resources.Property_Import);
            _imageList.Images.Add(cItemGroupImageKey, global::BuildSidekick.Core.Properties.Resources.Item_Group);
            _imageList.Images.Add(cItemGroupImportedImageKey, global::BuildSidekick.Core.Properties.Resources.Item_Group_Import);
            _imageList.Images.Add(cItemGroupsImageKey, global::BuildSidekick.Core.Properties.Resources.Item_Group);
            _imageList.Images.Add(cTaskImageKey, global::BuildSidekick.Core.Properties.Resources.Task);
            _imageList.Images.Add(cTaskImportedImageKey, global::BuildSidekick.Core.Properties.Resources.Task_Import);
            _imageList.Images.Add(cImportImageKey, global::BuildSidekick.Core.Properties.Resources.Import);
            _imageList.Images.Add(cImportsImageKey, global::BuildSidekick.Core.Properties.Resources.Imports);
            _imageList.Images.Add(cImportImportedImageKey, global::BuildSidekick.Core.Properties.Resources.Import_Import);
            _imageList.Images.Add(cUsingTaskImageKey, global::BuildSidekick.Core.Properties.Resources.UsingTask);
            _imageList.Images.Add(cUsingTasksImageKey, global::BuildSidekick.Core.Properties.Resources.UsingTasks); 
            _imageList.Images.Add(cUsingTaskImportedImageKey, global::BuildSidekick.Core.Properties.Resources.UsingTask_Import);
            _imageList.Images.Add(cUsingTaskWithInlineTaskImageKey, global::BuildSidekick.Core.Properties.Resources.UsingTaskWithInlineTask);
            _imageList.Images.Add(cUsingTaskWithInlineTaskImportedImageKey, global::BuildSidekick.Core.Properties.Resources.UsingTaskWithInlineTask_import);
            _imageList.Images.Add(cItemImageKey, global::BuildSidekick.Core.Properties.Resources.Item);
            _imageList.Images.Add(cItemsImageKey, global::BuildSidekick.Core.Properties.Resources.Items);
            _imageList.Images.Add(cItemImportedImageKey, global::BuildSidekick.Core.Properties.Resources.Item_Import);
            _imageList.Images.Add(cItemMetadataImageKey, global::BuildSidekick.Core.Properties.Resources.Item_Metadata);
            _imageList.Images.Add(cItemMetadataImportedImageKey, global::BuildSidekick.Core.Properties.Resources.Item_Metadata_Import);
            _imageList.Images.Add(cProjectExtensionsImageKey, global::BuildSidekick.Core.Properties.Resources.Project_Extensions);
            _imageList.Images.Add(cProjectExtensionsImportedImageKey, global::BuildSidekick.Core.Properties.Resources.Project_Extensions_Import);
            _imageList.Images.Add(cChooseImageKey, global::BuildSidekick.Core.Properties.Resources.Choose);
            _imageList.Images.Add(cChooseImportedImageKey, global::BuildSidekick.Core.Properties.Resources.Choose_Import);
            _imageList.Images.Add(cWhenImageKey, global::BuildSidekick.Core.Properties.Resources.When);
            _imageList.Images.Add(cWhenImportedImageKey, global::BuildSidekick.Core.Properties.Resources.When_Import);
            _imageList.Images.Add(cOtherwiseImageKey, global::BuildSidekick.Core.Properties.Resources.Otherwise);
            _imageList.Images.Add(cOtherwiseImportedImageKey, global::BuildSidekick.Core.Properties.Resources.Otherwise_Import);            
            _imageList.Images.Add(cOutputImageKey, global::BuildSidekick.Core.Properties.Resources.Output);
            _imageList.Images.Add(cOutputImportedImageKey, global::BuildSidekick.Core.Properties.Resources.Output_Import);            
        }
              
    }
}

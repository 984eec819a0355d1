/*
 * Permission bits: each member of both enums is a distinct power of two, so rights combine with
 * bitwise OR, for example CRUD_READ | CRUD_UPDATE is 5, and are tested with AND.
 */
namespace BridaVel.Utilities.CSharp.Common
{
    public enum Crud
    {
        CRUD_READ = 1 << 0,
        CRUD_CREATE = 1 << 1,
        CRUD_UPDATE = 1 << 2,
        CRUD_DELETE = 1 << 3,
        CRUD_EXPORT = 1 << 4,
        CRUD_CREATE_FILTERS = 1 << 5,
        CRUD_SAVE_PRIVATE_FILTERS = 1 << 6,
        CRUD_SAVE_PUBLIC_FILTERS = 1 << 7,
        CRUD_IMPORT = 1 << 8
    }

    public enum TextBaseCrud
    {
        CAN_RETRIEVE_MATCHES = 1 << 0,
        CAN_UPDATE_METADATA = 1 << 1,
        CAN_UPDATE_ALIGNMENTS = 1 << 2,
        CAN_ADD_DOCUMENTS = 1 << 3,
        CAN_REMOVE_DOCUMENTS = 1 << 4,
        CAN_EXPORT = 1 << 5,
        CAN_DOWNLOAD_DOCS = 1 << 6
    }
}

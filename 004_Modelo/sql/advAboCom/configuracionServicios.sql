-- advAboCom: the settings of each background service, one row per serviceTypeName; its other columns are named by the caller's parameters, and no caller in this version sets any.
CREATE TABLE [dbo].[configuracionServicios] (
    [serviceTypeName] nvarchar(255) NOT NULL,
    CONSTRAINT [PK_configuracionServicios] PRIMARY KEY CLUSTERED ([serviceTypeName] ASC)
)
GO

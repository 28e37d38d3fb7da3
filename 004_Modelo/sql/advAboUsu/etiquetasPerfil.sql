-- advAboUsu: the client profile's fields (perfil): column, kind, name, label, shown and used in the percentage; id numbers them.
CREATE TABLE [dbo].[etiquetasPerfil] (
    [id] int NOT NULL,
    [columna] int NOT NULL,
    [tipoCampo] nvarchar(255) NULL,
    [nombre] nvarchar(255) NULL,
    [etiqueta] nvarchar(255) NULL,
    [visualizar] smallint NULL,
    [usarEnCalculo] smallint NULL,
    CONSTRAINT [PK_etiquetasPerfil] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
-- The 45 profile fields that the client panels read by position, none shown until the company labels them.
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (1, 1, 'Texto', 'campo1', 'Campo 1', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (2, 2, 'Texto', 'campo2', 'Campo 2', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (3, 3, 'Texto', 'campo3', 'Campo 3', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (4, 4, 'Texto', 'campo4', 'Campo 4', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (5, 5, 'Texto', 'campo5', 'Campo 5', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (6, 6, 'Texto', 'campo6', 'Campo 6', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (7, 7, 'Texto', 'campo7', 'Campo 7', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (8, 8, 'Texto', 'campo8', 'Campo 8', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (9, 9, 'Texto', 'campo9', 'Campo 9', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (10, 10, 'Texto', 'campo10', 'Campo 10', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (11, 11, 'Texto', 'campo11', 'Campo 11', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (12, 12, 'Texto', 'campo12', 'Campo 12', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (13, 13, 'Texto', 'campo13', 'Campo 13', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (14, 14, 'Texto', 'campo14', 'Campo 14', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (15, 15, 'Texto', 'campo15', 'Campo 15', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (16, 16, 'Texto', 'campo16', 'Campo 16', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (17, 17, 'Texto', 'campo17', 'Campo 17', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (18, 18, 'Texto', 'campo18', 'Campo 18', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (19, 19, 'Texto', 'campo19', 'Campo 19', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (20, 20, 'Texto', 'campo20', 'Campo 20', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (21, 21, 'Texto', 'campo21', 'Campo 21', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (22, 22, 'Texto', 'campo22', 'Campo 22', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (23, 23, 'Texto', 'campo23', 'Campo 23', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (24, 24, 'Texto', 'campo24', 'Campo 24', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (25, 25, 'Texto', 'campo25', 'Campo 25', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (26, 26, 'Texto', 'campo26', 'Campo 26', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (27, 27, 'Texto', 'campo27', 'Campo 27', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (28, 28, 'Texto', 'campo28', 'Campo 28', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (29, 29, 'Texto', 'campo29', 'Campo 29', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (30, 30, 'Texto', 'campo30', 'Campo 30', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (31, 31, 'Texto', 'campo31', 'Campo 31', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (32, 32, 'Texto', 'campo32', 'Campo 32', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (33, 33, 'Texto', 'campo33', 'Campo 33', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (34, 34, 'Texto', 'campo34', 'Campo 34', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (35, 35, 'Texto', 'campo35', 'Campo 35', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (36, 36, 'Texto', 'campo36', 'Campo 36', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (37, 37, 'Texto', 'campo37', 'Campo 37', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (38, 38, 'Texto', 'campo38', 'Campo 38', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (39, 39, 'Texto', 'campo39', 'Campo 39', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (40, 40, 'Texto', 'campo40', 'Campo 40', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (41, 41, 'Texto', 'campo41', 'Campo 41', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (42, 42, 'Texto', 'campo42', 'Campo 42', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (43, 43, 'Texto', 'campo43', 'Campo 43', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (44, 44, 'Texto', 'campo44', 'Campo 44', 0, 0)
GO
INSERT INTO [etiquetasPerfil] ([id], [columna], [tipoCampo], [nombre], [etiqueta], [visualizar], [usarEnCalculo]) VALUES (45, 45, 'Texto', 'campo45', 'Campo 45', 0, 0)
GO
